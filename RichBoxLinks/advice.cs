/*
 * Pairs a pattern string with advice text and an over-used-phrase flag, all publicly writable.
 */
namespace RichBoxLinks
{
    public class Advice
    {
        public string sPattern;
        public string sAdvice;
        public bool bOverUsedPhrase;

        public Advice()
        {
            sPattern = "test";
            sAdvice = "test";
            bOverUsedPhrase = false;
        }
    }

}
