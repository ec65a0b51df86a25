/*
 * Serializable data for one icon ad: id, image address and link.
 */
using System;

namespace garlavio {
    [Serializable]
    public class IconAd {
        public String Id;
        public String ImageUrl;
        public String AdUrl;

    }
}
