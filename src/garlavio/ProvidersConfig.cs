namespace garlavio {
    /// <summary>
    /// Rows follow ProviderID order and columns follow AdType order; both enums must match this
    /// layout.
    /// </summary>
    public class ProvidersConfig {
        /// <summary>
        /// true if the supported type;
        /// </summary>
        static bool[,] supported = {
        //           Banner    Inter     Reward    Native    Incentive
        /*Admob*/   {true,     true,     true,     false,    false},
        /*Applovin*/{true,     true,     false,    false,    false},
        /*Chartboost*/{true,    true,     false,    false,    false},
        /*FairBit*/ {false,    true,     false,    false,    false}
    };

        /// <summary>
        /// Throws IndexOutOfRangeException for an id or type beyond the table's bounds.
        /// </summary>
        public static bool IsSupport(ProviderID id, AdType type) {
            return supported[(int)id, (int)type];
        }
    }
}
