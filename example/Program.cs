/*
 * Turns each non-blank row of the .cfg file named by the first argument into a Transmitter, then
 * prints its node, type code, decimal places, offset and scale on one line.
 */
using System;
using System.IO;

namespace QuataDor {
    class Program {
        // read a file of .cfg rows (16 comma separated fields each) and print what the datalogger needs
        static void Main(string[] args) {
            foreach (string line in File.ReadAllLines(args[0])) {
                if (line.Trim() == "") continue;
                Transmitter t = new Transmitter(line.Split(','));
                string text = $"{t.name}: node {t._node}, type {t._type}, dp {t._dp}, offset {t._offset}, scale {t._scale}";
                // Code 8 is what the tests expect from a TOT row, and only for it are the pH, ISE,
                // temperature and aux channel values appended.
                if (t._type == 8) {
                    text += $"; pH offset {t._tot_pHOffset}, scale {t._tot_pHScale}"
                        + $"; ISE dp {t._tot_ISEdP}, offset {t._tot_ISEOffset}, scale {t._tot_ISEScale}"
                        + $"; oC dp {t._tot_oCdP}, offset {t._tot_oCOffset}, scale {t._tot_oCScale}"
                        + $"; Aux unit {t._tot_AuxUnit}, dp {t._tot_AuxdP}, offset {t._tot_AuxOffset}, scale {t._tot_AuxScale}";
                }
                Console.WriteLine(text);
            }
        }
    }
}
