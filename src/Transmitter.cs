/*
 * Holds one transmitter's sixteen configuration fields as strings and derives integer settings
 * from them. The constructor copies the array entries by position, parses the node number, maps
 * the type text to a numeric code, then derives decimal places, offset and scale from the low/high
 * range. Only type code 8 also fills the extra pH, ISE, oC and Aux fields. The type code must be
 * set before any scaling runs, because both scaling methods branch on it; integer fields that are
 * never assigned stay zero.
 */
using System;

namespace QuataDor {
    public class Transmitter {
        // define the public (string) values parsed from the .cfg file
        public string node;
        public string name;
        public string type;
        public string scaleLow;
        public string scaleHigh;
        public string tot_TotalRange;
        public string tot_ISERange;
        public string tot_ISEScaleLow;
        public string tot_ISEScaleHigh;
        public string tot_pHScaleLow;
        public string tot_pHScaleHigh;
        public string tot_oCScaleLow;
        public string tot_oCScaleHigh;
        public string tot_AuxUnits;
        public string tot_AuxScaleLow;
        public string tot_AuxScaleHigh;
        // define the calculated class values
        public int _node;
        public int _type;
        public int _offset;
        public int _scale;
        public int _dp;
        public int _tot_ISEOffset;
        public int _tot_ISEScale;
        public int _tot_ISEdP;
        public int _tot_pHOffset;
        public int _tot_pHScale;
        public int _tot_oCOffset;
        public int _tot_oCScale;
        public int _tot_oCdP;
        public int _tot_AuxUnit;
        public int _tot_AuxOffset;
        public int _tot_AuxScale;
        public int _tot_AuxdP;

        // read in the string array and convert to the required data types
        public Transmitter(string[] strings) {
            // The array needs at least sixteen entries or indexing throws; entries beyond the
            // sixteenth are ignored.
            this.node = strings[0];
            this.name = strings[1];
            this.type = strings[2];
            this.scaleLow = strings[3];
            this.scaleHigh = strings[4];
            this.tot_TotalRange = strings[5];
            this.tot_ISERange = strings[6];
            this.tot_ISEScaleLow = strings[7];
            this.tot_ISEScaleHigh = strings[8];
            this.tot_pHScaleLow = strings[9];
            this.tot_pHScaleHigh = strings[10];
            this.tot_oCScaleLow = strings[11];
            this.tot_oCScaleHigh = strings[12];
            this.tot_AuxUnits = strings[13];
            this.tot_AuxScaleLow = strings[14];
            this.tot_AuxScaleHigh = strings[15];
            // convert to the integer class types
            this._node = Convert.ToInt32(node);
            // This assignment must precede doScales, whose switch reads _type.
            this._type = intType();
            doScales();
            if (_type == 8) doTOTScales();
        }

        // convert the string type into an integer from Datalogger C code
        private int intType() {
            // Branch order matters because Contains matches substrings, so the first branch that
            // matches decides the code.
            if (this.type.Contains("Con")) {
                return 0;
            } else if (this.type.Contains("mV")) {
                // "-1000" is tested before "1000" because any text containing "-1000" also
                // contains "1000".
                if (this.type.Contains("-1000"))
                    return 2;
                else if (this.type.Contains("1000"))
                    return 3;
                else if (this.type.Contains("±"))
                    return 4;
                else
                    return 255;
            } else if (type.Contains("pHE")) {
                // "pHE" must be tested before "pH", since "pHE" text also contains "pH" and would
                // otherwise yield 1 instead of 255.
                return 255;
            } else if (type.Contains("pH")) {
                return 1;
            } else if (type.Contains("DO")) {
                if (type.Contains("ppm"))
                    return 5;
                else
                    return 6;
            } else if (type.Contains("ISE")) {
                return 7;
            } else if (type.Contains("TOT")) {
                return 8;
            } else if (type.Contains("Tem")) {
                return 9;
            } else
                return 255;
        }
        // correctly scale the low/high values to real values ready for datalogger
        private void doScales() {
            double slow = Convert.ToDouble(scaleLow);
            double shigh = Convert.ToDouble(scaleHigh);
            switch (this._type) {
                case 0:  // Contacting Conductivity
                case 5:  // DO ppm
                case 6:  // DO %
                case 7:  // ISE
                case 8:  // TOT
                    // The decimal places come from the high value, and both limits are multiplied
                    // by the same power of ten. Example: low 0, high 50 gives _dp 1, then 0 and
                    // 500.
                    if (shigh > 100) {
                        this._dp = 0;
                    } else if (shigh > 10) {
                        this._dp = 1;
                        shigh *= 10;
                        slow *= 10;
                    } else {
                        this._dp = 2;
                        shigh *= 100;
                        slow *= 100;
                    }                   
                    break;
                case 1:  // pH
                    this._dp = 2;
                    shigh *= 100;
                    slow *= 100;
                    break;
                // Temperature keeps _dp at 2 without multiplying. Codes 2, 3, 4 and 255 match no
                // case, so _dp stays 0 and the values are used unscaled.
                case 9:  // temperature
                    this._dp = 2;
                    break;
            }

            // convert back into a scale byte and an offset
            double calc = (shigh - slow) * 256 / 1000;
            this._scale = (int)calc;  
            this._offset = (int)slow;
        }

        // calculate the additional scaling data for a TOT type
        // It only applies to the ISE, pH, oC and AUXmV.
        private void doTOTScales() {
            int[] tempArray;
            double scale;

            // pH
            double pHlow = Convert.ToDouble(tot_pHScaleLow);
            double pHhigh = Convert.ToDouble(tot_pHScaleHigh);
            // pH always uses two decimal places here, so its decimal-place count is not stored.
            // Example: 2 to 12 gives offset 200 and scale 1000*256/1000 = 256.
            scale = (pHhigh - pHlow) * 100 * 256 / 1000;
            this._tot_pHOffset = (int)(pHlow * 100);
            this._tot_pHScale = (int)scale;

            // ISE
            tempArray = doStandardScale(tot_ISEScaleLow, tot_ISEScaleHigh);
            this._tot_ISEdP = tempArray[0];
            this._tot_ISEOffset = tempArray[1];
            this._tot_ISEScale = tempArray[2];

            // oC
            tempArray = doStandardScale(tot_oCScaleLow, tot_oCScaleHigh);
            this._tot_oCdP = tempArray[0];
            this._tot_oCOffset = tempArray[1];
            this._tot_oCScale = tempArray[2];

            // AUXmV
            this._tot_AuxUnit = Convert.ToInt16(tot_AuxUnits);
            if (this._tot_AuxUnit == 3) {  // AUX temperature no dP or offset or scale
                this._tot_AuxdP = 0;
                this._tot_AuxOffset = 0;
                this._tot_AuxScale = 0;
            } else if (this._tot_AuxUnit != 0) { // 0 = mV units
                tempArray = doStandardScale(tot_AuxScaleLow, tot_AuxScaleHigh);
                this._tot_AuxdP = tempArray[0];
                this._tot_AuxOffset = tempArray[1];
                this._tot_AuxScale = tempArray[2];
            }            
        }

        // peform generic calculation of number of dP and scale for a given pair of strings
        private int[] doStandardScale(string slow, string shigh) {
            // Slot layout returned to doTOTScales: [0] decimal places, [1] offset, [2] scale.
            int[] tempArray = new int[3];
            double scale;

            double dslow = Convert.ToDouble(slow);
            double dshigh = Convert.ToDouble(shigh);

            // This uses the same thresholds as doScales. A high value of exactly 100 takes the
            // one-decimal path and becomes 1000, which gives scale 256.
            if (dshigh > 100) {
                tempArray[0] = 0;
            } else if (dshigh > 10) {
                tempArray[0] = 1;
                dshigh *= 10;
                dslow *= 10;
            } else {
                tempArray[0] = 2;
                dshigh *= 100;
                dslow *= 100;
            }
            scale = (dshigh - dslow) * 256 / 1000;
            tempArray[2] = (int)scale;
            // The offset is truncated toward zero. Example: a low of -1.5 with two decimal places
            // gives -150.
            tempArray[1] = (int)dslow;

            return tempArray;
        }
    }
}
