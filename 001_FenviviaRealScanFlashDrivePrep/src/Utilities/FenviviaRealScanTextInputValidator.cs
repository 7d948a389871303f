using System;

namespace Fenvivia.RealScan.FlashDrivePrep.Utilities
{
    /// <summary>
    /// Checks a file name typed by the user.
    /// </summary>
    public class FenviviaRealScanTextInputValidator
    {
        public FenviviaRealScanTextInputValidator() { }

        /// <summary>
        /// Returns true when the text is NOT acceptable: it holds a character other than a letter,
        /// a digit or the dot before the extension.
        /// </summary>
        public bool TxtAlphaNumericStringIsValid(string text)
        {
            int extensionDot = text.LastIndexOf('.');

            for (int i = 0; i < text.Length; i++)
            {
                if (!char.IsLetterOrDigit(text[i]) && i != extensionDot)
                    return true;
            }

            return false;
        }
    }
}
