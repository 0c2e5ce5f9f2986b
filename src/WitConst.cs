/*
 * Holds one shared static constant, a socket buffer size of 4096.
 */
using System;

namespace Wit {
    public class WitConst {

        public WitConst() { }
        public static readonly Int32 SOCKET_BUFFER = 4096;
    }
}
