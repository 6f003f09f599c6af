/*
 * Hands out rising long ids from one lazily created shared instance; reading NewID returns the
 * current value and then advances it, and Clear restarts the sequence at 1.
 */
namespace npbdreader
{
    class AutoincrementIdentify
    {
        private long _identify = START_ID;
        private const long START_ID = 1;

        private static AutoincrementIdentify _instance;

        public long NewID
        {
            get
            {
                // The value is taken before the increment, so successive reads give 1, 2, 3 in
                // turn.
                long returnIdentify = _identify;
                _identify++;
                return returnIdentify;
            }
        }

        public void Clear()
        {
            _identify = START_ID;
        }

        public static AutoincrementIdentify Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AutoincrementIdentify();
                }
                return _instance;
            }
            set
            {
                _instance = value;
            }
        }
    }
}
