/*
 * Unit tests for WitDebug's handler dispatch and for WitOSOperator's two checksums. The debug
 * tests share static handler lists, so each one calls Clear first. The checksum tests pin expected
 * values for whole buffers, a size argument, empty input and known CRC-16 inputs.
 */
using System;
using System.Collections.Generic;
using Wit;
using Xunit;

namespace Wit.Tests {
    public class WitDebugTests {
        [Fact]
        public void LogHandsTheObjectToEveryAddedPlainHandler() {
            WitDebug.Clear();
            var got = new List<Object>();
            WitLog dLog = sMsg => got.Add(sMsg);
            WitDebug.Add(dLog);
            // The same delegate added twice is called twice, so registrations are not
            // deduplicated.
            WitDebug.Add(dLog);
            var msg = new Object();
            WitDebug.Log(msg);
            Assert.Equal(2, got.Count);
            Assert.Same(msg, got[0]);
            Assert.Same(msg, got[1]);
        }

        [Fact]
        public void FormattedLogGoesOnlyToFormattedHandlers() {
            WitDebug.Clear();
            var plain = new List<Object>();
            var fmt = new List<string>();
            WitDebug.Add(sMsg => plain.Add(sMsg));
            WitDebug.AddFmt((sFmt, sMsg) => fmt.Add(sFmt + "|" + sMsg));
            // A format with an argument reaches only the AddFmt handler, which receives the raw
            // format and argument, giving "{0}|7". A single-argument Log reaches only plain
            // handlers, so fmt stays at one entry.
            WitDebug.Log("{0}", 7);
            Assert.Equal(new[] { "{0}|7" }, fmt);
            Assert.Empty(plain);
            WitDebug.Log("x");
            Assert.Single(fmt);
        }

        [Fact]
        public void ClearRemovesBothKindsOfHandler() {
            WitDebug.Clear();
            var got = new List<Object>();
            WitDebug.Add(sMsg => got.Add(sMsg));
            WitDebug.AddFmt((sFmt, sMsg) => got.Add(sMsg));
            WitDebug.Clear();
            WitDebug.Log("a");
            WitDebug.Log("{0}", "b");
            Assert.Empty(got);
            // Adding after Clear works again, so Clear empties the lists without disabling
            // logging.
            WitDebug.Add(sMsg => got.Add(sMsg));
            WitDebug.Log("c");
            Assert.Equal(new Object[] { "c" }, got);
        }
    }

    public class WitOSOperatorTests {
        static readonly byte[] pData = { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07 };

        // 4 bytes: one block and no leftover; 5, 6 and 7 add 1, 2 and 3 leftover bytes.
        [Theory]
        [InlineData(4, 0x55582F7Au)]
        [InlineData(5, 0x4745727Au)]
        [InlineData(6, 0xAC813A66u)]
        [InlineData(7, 0x0868188Au)]
        public void CalcCrcOfWholeBuffer(Int32 iLength, UInt32 expected) {
            Assert.Equal(expected, WitOSOperator.CalcCrc(pData[..iLength]));
            // The last byte counts too.
            byte[] pOther = pData[..iLength];
            // The range slice is a copy, so the shared buffer stays intact. Flipping the final
            // byte must change the result, which shows leftover bytes are included.
            pOther[iLength - 1] ^= 0xFF;
            Assert.NotEqual(expected, WitOSOperator.CalcCrc(pOther));
        }

        [Fact]
        public void CalcCrcIgnoresBytesPastSize() {
            // A size of 4 over the 7-byte buffer must equal the checksum of the first 4 bytes
            // alone.
            Assert.Equal(WitOSOperator.CalcCrc(pData[..4], 4), WitOSOperator.CalcCrc(pData, 4));
        }

        [Fact]
        public void CalcCrcOfEmptyBufferSeedsDefaultFromAllOnes() {
            // An explicit size of 0 yields 0, while the overload without a size returns 0xF1B80078
            // for the same empty input.
            Assert.Equal(0u, WitOSOperator.CalcCrc(new byte[0], 0));
            Assert.Equal(0xF1B80078u, WitOSOperator.CalcCrc(new byte[0]));
        }

        [Fact]
        public void HawkCalcCrc() {
            Assert.Equal(0u, WitOSOperator.HawkCalcCrc(new byte[0]));
            // Empty input gives 0 and the single byte 0x01 gives 0x1021, so the checksum starts
            // from zero.
            Assert.Equal(0x1021u, WitOSOperator.HawkCalcCrc(new byte[] { 0x01 }));
            // The CRC-16/XMODEM check value; bit 15 is set on the way, so its branch runs too.
            Assert.Equal(0x31C3u, WitOSOperator.HawkCalcCrc(System.Text.Encoding.ASCII.GetBytes("123456789")));
        }
    }
}
