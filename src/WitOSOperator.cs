/*
 * Computes 32-bit checksums over byte arrays. CalcCrc reads the data four bytes at a time as two
 * little-endian 16-bit halves and mixes them with shifts, xors and adds. It then handles a 1-3
 * byte tail and applies a final avalanche. HawkCalcCrc runs a bitwise shift register with feedback
 * 0x1021, taking the most significant bit of each byte first.
 */
using System;
namespace Wit {
    public class WitOSOperator {

        /// <summary>
        /// Reads two bytes as a little-endian value: bytes 0x34, 0x12 at start give 0x1234.
        /// </summary>
        private static UInt16 Get16bits(byte[] pData, int start = 0) {

            return (UInt16)((pData[start + 1] << 8) + pData[start]);
        }

        public static UInt32 CalcCrc(byte[] pData, int iSize = -1) {

            // The seed is iSize as passed, so the default -1 seeds 0xFFFFFFFF, not the array
            // length.
            UInt32 Crc32 = (UInt32)iSize; 
            
            UInt32 Crc32Mix = 0;
            int i = 0;

            if (iSize == -1)
            {
                iSize = pData.Length;
            }
            // Splits the length into blocks and a tail: 7 bytes give one 4-byte block and a 3-byte
            // tail.
            i = iSize & 3;
            iSize >>= 2;
            int iNextDex = 0;
            for (; iSize > 0; iSize--) {
                Crc32 += Get16bits(pData, iNextDex);
                Crc32Mix = (uint)(Get16bits(pData, iNextDex + 2) << 11) ^ Crc32;
                Crc32 = (Crc32 << 16) ^ Crc32Mix;
                iNextDex += 2 + 2;
                Crc32 += Crc32 >> 11;
            }
            switch (i) {
                case 3:
                    Crc32 += Get16bits(pData, iNextDex);
                    Crc32 ^= Crc32 << 16;
                    Crc32 ^= (UInt32)pData[iNextDex + 2] << 18;
                    Crc32 += Crc32 >> 11;
                    break;
                case 2:
                    Crc32 += Get16bits(pData, iNextDex);
                    Crc32 ^= Crc32 << 11;
                    Crc32 += Crc32 >> 17;
                    break;
                case 1:
                    Crc32 += pData[iNextDex];
                    Crc32 ^= Crc32 << 10;
                    Crc32 += Crc32 >> 1;
                    break;
                default:
                    break;
            }

            Crc32 ^= Crc32 << 3;
            Crc32 += Crc32 >> 5;
            Crc32 ^= Crc32 << 4;
            Crc32 += Crc32 >> 17;
            Crc32 ^= Crc32 << 25;
            Crc32 += Crc32 >> 6;
            return Crc32;
        }

        public static UInt32 HawkCalcCrc(byte[] pData) {


            UInt32 crc = 0;
            for (int Dex = 0; Dex < pData.Length; Dex++) {
                byte bData = pData[Dex];
                for (uint i = 0x80; i != 0x00; i >>= 1) {
                    crc <<= 1;
                    // Xoring 0x11021 clears the carried-out bit 16 and applies the feedback, which
                    // keeps crc within 16 bits.
                    if ((crc & 0x10000) != 0)
                        crc ^= (0x11021);
                    // Each data bit enters after the shift.
                    if ((bData & i) != 0)
                        crc ^= (0x1021);
                }
            }
            return crc;
        }
    }
}
