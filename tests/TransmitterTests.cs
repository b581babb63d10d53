/*
 * Checks the codes and scaling a Transmitter derives from a 16-field .cfg row, using one builder
 * for single-channel rows with a chosen type and range and one for TOT rows with fixed channel
 * ranges and a chosen aux unit and range.
 */
using Xunit;

namespace QuataDor {
    public class TransmitterTests {
        // a .cfg row whose TOT channel fields are junk, as they may be for other types
        private static string[] row(string type, string low, string high) {
            // Field 2 carries the type text, and fields 3 and 4 carry the low and high range; the
            // remaining eleven fields are placeholders.
            return new[] { "3", "T1", type, low, high, "-", "-", "-", "-", "-", "-", "-", "-", "-", "-", "" };
        }

        private static string[] totRow(string auxUnit, string auxLow, string auxHigh) {
            return new[] { "4", "T2", "TOT", "0", "2000", "2000", "50", "0", "50", "0", "14", "-10", "110", auxUnit, auxLow, auxHigh };
        }

        [Fact]
        public void StandardRow() {
            var t = new Transmitter(row("Con", "0", "20"));
            // A Con row ranging from 0 to 20 is expected to give node 3, type code 0, one decimal
            // place, offset 0 and scale 51.
            Assert.Equal(new[] { 3, 0, 1, 0, 51 }, new[] { t._node, t._type, t._dp, t._offset, t._scale });
        }

        [Fact]
        public void TotRow() {
            var t = new Transmitter(totRow("1", "0", "5"));
            Assert.Equal(new[] { 8, 0, 0, 512 }, new[] { t._type, t._dp, t._offset, t._scale });
            Assert.Equal(new[] { 0, 358 }, new[] { t._tot_pHOffset, t._tot_pHScale });
            Assert.Equal(new[] { 1, 0, 128 }, new[] { t._tot_ISEdP, t._tot_ISEOffset, t._tot_ISEScale });
            Assert.Equal(new[] { 0, -10, 30 }, new[] { t._tot_oCdP, t._tot_oCOffset, t._tot_oCScale });
            // With aux unit 1 and an aux range of 0 to 5, the expected result is two decimal
            // places, offset 0 and scale 128.
            Assert.Equal(new[] { 1, 2, 0, 128 }, new[] { t._tot_AuxUnit, t._tot_AuxdP, t._tot_AuxOffset, t._tot_AuxScale });
        }

        // each type branch once, with the decimal-place rule of doScales
        [Theory]
        [InlineData("pH", "0", "14", 1, 2, 0, 358)]
        [InlineData("mV -1000", "-1000", "1000", 2, 0, -1000, 512)]
        [InlineData("mV 1000", "0", "1000", 3, 0, 0, 256)]
        [InlineData("mV ±", "-500", "500", 4, 0, -500, 256)]
        [InlineData("mV", "0", "1", 255, 0, 0, 0)]
        [InlineData("pHE", "0", "1", 255, 0, 0, 0)]
        [InlineData("DO ppm", "0", "200", 5, 0, 0, 51)]
        [InlineData("DO %", "0", "10", 6, 2, 0, 256)]
        [InlineData("ISE", "0", "10", 7, 2, 0, 256)]
        [InlineData("Temp", "-10", "110", 9, 2, -10, 30)]
        [InlineData("Flow", "0", "1", 255, 0, 0, 0)]
        public void TypeAndScale(string type, string low, string high, int code, int dp, int offset, int scale) {
            // Type texts that match no code, such as plain mV, pHE and Flow, are expected to give
            // code 255 with zero decimal places, offset and scale.
            var t = new Transmitter(row(type, low, high));
            Assert.Equal(new[] { code, dp, offset, scale }, new[] { t._type, t._dp, t._offset, t._scale });
        }

        // aux temperature (3) and mV (0) parse no aux scale
        [Theory]
        [InlineData("3")]
        [InlineData("0")]
        public void AuxWithoutScale(string unit) {
            // Placeholder aux range fields are enough here, because units 3 and 0 are expected to
            // leave the aux decimal places, offset and scale at 0.
            var t = new Transmitter(totRow(unit, "-", "-"));
            Assert.Equal(new[] { 0, 0, 0 }, new[] { t._tot_AuxdP, t._tot_AuxOffset, t._tot_AuxScale });
        }
    }
}
