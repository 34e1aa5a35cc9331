/*
 * A Uri subclass adding a public Depth field, which starts at zero.
 */
using System;

namespace Utilities {
    public class Alt_Uri : Uri {
        public int Depth;
        public Alt_Uri(string uriString)
            : base(uriString) {

        }
    }


}
