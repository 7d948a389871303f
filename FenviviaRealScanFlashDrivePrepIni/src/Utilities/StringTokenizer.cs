using System;

namespace Fenvivia.RealScan.FlashDrivePrep.Utilities
{
    /// <summary>
    /// Splits a text into tokens: each character of the delimiters separates tokens, and empty
    /// tokens are skipped, so ".bin" gives the single token "bin".
    /// </summary>
    public class StringTokenizer
    {
        private string[] tokens;
        private int position;

        public StringTokenizer(string text, string delimiters)
        {
            tokens = text.Split(delimiters.ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
            position = 0;
        }

        /// <summary>
        /// The number of tokens still to come.
        /// </summary>
        public int CountTokens()
        {
            return tokens.Length - position;
        }

        public bool HasMoreTokens()
        {
            return position < tokens.Length;
        }

        public string NextToken()
        {
            return tokens[position++];
        }
    }
}
