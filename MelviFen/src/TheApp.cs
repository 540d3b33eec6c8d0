/*
 * Holds static feature switches, all false by default, and three parameterless functions that each
 * turn some of them on. CustomTable pairs each function with a string identifier, so a caller can
 * pick the matching function by identifier and run it. The functions only ever set flags to true,
 * so running several leaves the union of their switches.
 */
using System.Windows.Forms;
using CommonResources;
using PWGGlobals;


namespace MelviFen
{
    /// <summary>
    /// Classe applicazione che rappresenta il nostro tool.
    /// </summary>
    public class TheApp : StaticGlobals
    {
        /*******************************************************************/
        /********** FUNZIONI SPECIALI NELLA VERSIONE CUSTOM ************/
        public static bool createExtraFile = false;
        public static bool enableSettings = false;
        public static bool enableDataloggingTranslate = false;
        public static bool enablePinCode = false;

        /// <summary>
        /// Turns on datalogging translation, the PIN code and the extra file.
        /// </summary>
        static void P0000()
        {
            enableDataloggingTranslate = true;
            enablePinCode = true;
            createExtraFile = true;
        }

        /// <summary>
        /// Turns on the PIN code and the extra file; datalogging translation stays false unless
        /// another function sets it.
        /// </summary>
        static void P9220()
        {
            enablePinCode = true;
            createExtraFile = true;
        }

        /// <summary>
        /// Turns on datalogging translation only.
        /// </summary>
        static void P9029()
        {
            enableDataloggingTranslate = true;
        }

        /******** TABELLA ID FUNZIONI *****/
        public static CommonFunctions.s_CUSTOM_FUNCTIONS[] CustomTable =
        {
            new CommonFunctions.s_CUSTOM_FUNCTIONS("P0000", P0000),
            new CommonFunctions.s_CUSTOM_FUNCTIONS("P9029", P9029),
            new CommonFunctions.s_CUSTOM_FUNCTIONS("P9220", P9220),
        };
        /********** FINE CUSTOM ************/
    }
}
