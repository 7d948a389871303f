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
        /// Returns true when the text holds only letters, digits and the dot before the
        /// extension.
        /// </summary>
        public bool TxtAlphaNumericStringIsValid(string text)
        {
            int extensionDot = text.LastIndexOf('.');

            for (int i = 0; i < text.Length; i++)
            {
                if (!char.IsLetterOrDigit(text[i]) && i != extensionDot)
                    return false;
            }

            return true;
        }
    }
}
