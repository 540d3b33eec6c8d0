/*
 * Bundles one section's number, its s_MOD data and SECTION_ID with the description TextBox and the
 * Save, Upload and Delete buttons that act on it, so code can pass a section and its controls as
 * one value.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace MelviFen
{
    /// <summary>
    /// As a struct it is copied on assignment, but the copies still refer to the same TextBox and
    /// Button objects.
    /// </summary>
    internal struct MODSECTION
    {
        public int Number;
        public PWGBACKUPDEFS.s_MOD Structure;
        public PWGBACKUPDEFS.SECTION_ID SectionID;
        public TextBox Description;
        public Button Save;
        public Button Upload;
        public Button Delete;

        public MODSECTION(int Number,
            PWGBACKUPDEFS.s_MOD Structure,
            PWGBACKUPDEFS.SECTION_ID SectionID,
            TextBox Description,
            Button Save,
            Button Upload,
            Button Delete)
        {
            // The this. prefix is needed because each parameter shadows the field of the same
            // name.
            this.Number = Number;
            this.Structure = Structure;
            this.SectionID = SectionID;
            this.Description = Description;
            this.Save = Save;
            this.Upload = Upload;
            this.Delete = Delete;
        }
    }
}
