// Stand-in for the licence-key checking component (a COM licence engine that can't be had here).
// It refuses every key, so no registered licence is ever accepted; the Browser's own demo period
// is what lets it run.
namespace DC3Reg
{
    public class Engine
    {
        /// <summary>
        /// Checks a licence key against its data: always false here.
        /// </summary>
        public bool Check(string data, string key)
        {
            return false;
        }
    }
}
