// Stand-in for the checksum correction of modified files, which sits in the maker's native DLLs
// loaded from the program's DLL folder; they can't be had here. It has no checksum formula to
// apply, so it finds every file's checksum right (0) and changes nothing.
namespace PWGCHECKSUM
{
    public class CKS
    {
        string dllPath;

        public CKS()
        {
        }

        public CKS(string dllPath)
        {
            SetDLLPath(dllPath);
        }

        public void SetDLLPath(string dllPath)
        {
            this.dllPath = dllPath;
        }

        /// <summary>
        /// Above 0: corrected (mod changed when modify); 0: right; below 0: wrong.
        /// </summary>
        public int CalcolaChecksum(int formula, byte[] mod, byte[] ori, int length, bool modify)
        {
            return 0;
        }
    }
}
