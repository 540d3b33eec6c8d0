namespace MelviFen.Properties {
    using System;
    
    
    /// <summary>
    ///   Class which represents a strongly typed resource.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("MelviFen.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Icon.
        /// </summary>
        internal static System.Drawing.Icon obnovel {
            get {
                object obj = ResourceManager.GetObject("obnovel", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap back {
            get {
                object obj = ResourceManager.GetObject("back", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Background {
            get {
                object obj = ResourceManager.GetObject("Background", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa locale di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bandiera_deu {
            get {
                object obj = ResourceManager.GetObject("bandiera_deu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa locale di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bandiera_deu_piccola {
            get {
                object obj = ResourceManager.GetObject("bandiera_deu_piccola", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa locale di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bandiera_enu {
            get {
                object obj = ResourceManager.GetObject("bandiera_enu", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa locale di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bandiera_enu_piccola {
            get {
                object obj = ResourceManager.GetObject("bandiera_enu_piccola", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa locale di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bandiera_ita {
            get {
                object obj = ResourceManager.GetObject("bandiera_ita", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa locale di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap bandiera_ita_piccola {
            get {
                object obj = ResourceManager.GetObject("bandiera_ita_piccola", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap ClosePage {
            get {
                object obj = ResourceManager.GetObject("ClosePage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Delete {
            get {
                object obj = ResourceManager.GetObject("Delete", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Download {
            get {
                object obj = ResourceManager.GetObject("Download", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Err: Check Sum
        /// </summary>
        internal static string ERR_CKS {
            get {
                return ResourceManager.GetString("ERR_CKS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invalid command
        /// </summary>
        internal static string ERR_COMMAND {
            get {
                return ResourceManager.GetString("ERR_COMMAND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Err: CRC
        /// </summary>
        internal static string ERR_CRC {
            get {
                return ResourceManager.GetString("ERR_CRC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Disconnected
        /// </summary>
        internal static string ERR_DISCONNECTED {
            get {
                return ResourceManager.GetString("ERR_DISCONNECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Err: Command ID
        /// </summary>
        internal static string ERR_ID {
            get {
                return ResourceManager.GetString("ERR_ID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Err: Lenght
        /// </summary>
        internal static string ERR_LENG {
            get {
                return ResourceManager.GetString("ERR_LENG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Time out
        /// </summary>
        internal static string ERR_TIMEOUT {
            get {
                return ResourceManager.GetString("ERR_TIMEOUT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Err: Timeout on Write function
        /// </summary>
        internal static string ERR_WRITE {
            get {
                return ResourceManager.GetString("ERR_WRITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap FolderOpen {
            get {
                object obj = ResourceManager.GetObject("FolderOpen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a All devices have been
        ///synchronized with the imported files.
        ///Please proceed with pressing the button Update Device on the All Devices list..
        /// </summary>
        internal static string IDS_ALL_SYNC {
            get {
                return ResourceManager.GetString("IDS_ALL_SYNC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Device {0} Already Configured
        ///Do you want to write anyway?
        /// </summary>
        internal static string IDS_ALREADY_CONFIGURED {
            get {
                return ResourceManager.GetString("IDS_ALREADY_CONFIGURED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ERASE: NOTHING TO DO.
        /// </summary>
        internal static string IDS_ALREADY_ERASED {
            get {
                return ResourceManager.GetString("IDS_ALREADY_ERASED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The files to use are not associated
        ///Please proceed with the Syncronization function before any send..
        /// </summary>
        internal static string IDS_ASSOCIATE_MISSING {
            get {
                return ResourceManager.GetString("IDS_ASSOCIATE_MISSING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Backing up memory...
        /// </summary>
        internal static string IDS_BACKING_UP {
            get {
                return ResourceManager.GetString("IDS_BACKING_UP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Backup was successfully completed.
        ///Files are saved in the folder BACKUP.
        /// </summary>
        internal static string IDS_BACKUP_FILES {
            get {
                return ResourceManager.GetString("IDS_BACKUP_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Backup Ok.
        /// </summary>
        internal static string IDS_BACKUP_OK {
            get {
                return ResourceManager.GetString("IDS_BACKUP_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Entra in modalità bootloader
        /// </summary>
        internal static string IDS_BMOVE01 {
            get {
                return ResourceManager.GetString("IDS_BMOVE01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Esci da modalità bootloader
        /// </summary>
        internal static string IDS_BMOVE02 {
            get {
                return ResourceManager.GetString("IDS_BMOVE02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Disabilitazione in corso...
        /// </summary>
        internal static string IDS_BMOVE03 {
            get {
                return ResourceManager.GetString("IDS_BMOVE03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Fearmware in Condition BM...
        /// </summary>
        internal static string IDS_BMOVE04 {
            get {
                return ResourceManager.GetString("IDS_BMOVE04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The software has got no connection to the Obnovel server after multiple attempts. 
        ///
        ///Check your internet connection.
        /// </summary>
        internal static string IDS_CMDIA01 {
            get {
                return ResourceManager.GetString("IDS_CMDIA01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The software has got no connection to the Obnovel server after multiple attempts. 
        ///
        ///Check your internet connection.
        /// </summary>
        internal static string IDS_CMDIA02 {
            get {
                return ResourceManager.GetString("IDS_CMDIA02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The software has got no connection to the Obnovel server after multiple attempts. 
        ///
        ///Check your internet connection.
        /// </summary>
        internal static string IDS_CMDIA03 {
            get {
                return ResourceManager.GetString("IDS_CMDIA03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The software has got no connection to the Obnovel server after multiple attempts. 
        ///
        ///Check your internet connection.
        /// </summary>
        internal static string IDS_CMDIA04 {
            get {
                return ResourceManager.GetString("IDS_CMDIA04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please wait...
        ///
        ///The package is being downloaded from the Obnovel server
        /// </summary>
        internal static string IDS_CMDLG01 {
            get {
                return ResourceManager.GetString("IDS_CMDLG01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please wait...
        ///
        ///The package is being downloaded from the Obnovel server
        /// </summary>
        internal static string IDS_CMDLG02 {
            get {
                return ResourceManager.GetString("IDS_CMDLG02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please wait...
        ///
        ///The package is being downloaded from the Obnovel server
        /// </summary>
        internal static string IDS_CMDLG03 {
            get {
                return ResourceManager.GetString("IDS_CMDLG03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please wait...
        ///
        ///The package is being downloaded from the Obnovel server
        /// </summary>
        internal static string IDS_CMDLG04 {
            get {
                return ResourceManager.GetString("IDS_CMDLG04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please wait...
        ///
        ///The package is being downloaded from the Obnovel server
        /// </summary>
        internal static string IDS_CMDLG05 {
            get {
                return ResourceManager.GetString("IDS_CMDLG05", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please wait...
        ///
        ///The package is being downloaded from the Obnovel server
        /// </summary>
        internal static string IDS_CMDLG06 {
            get {
                return ResourceManager.GetString("IDS_CMDLG06", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please wait...
        ///
        ///The package is being downloaded from the Obnovel server
        /// </summary>
        internal static string IDS_CMDLG07 {
            get {
                return ResourceManager.GetString("IDS_CMDLG07", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error, im certainly can&apos;t find the Obnovel license file. please verify it is present both in C:\Users\Public\Obnovel\PWG\Files and in the hard-key..
        /// </summary>
        internal static string IDS_CMMNG01 {
            get {
                return ResourceManager.GetString("IDS_CMMNG01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error, im certainly can&apos;t find the Obnovel license file. please verify it is present both in C:\Users\Public\Obnovel\PWG\Files and in the hard-key..
        /// </summary>
        internal static string IDS_CMMNG02 {
            get {
                return ResourceManager.GetString("IDS_CMMNG02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error, im certainly can&apos;t find the Obnovel license file. please verify it is present both in C:\Users\Public\Obnovel\PWG\Files and in the hard-key..
        /// </summary>
        internal static string IDS_CMMNG03 {
            get {
                return ResourceManager.GetString("IDS_CMMNG03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error, im certainly can&apos;t find the Obnovel license file. please verify it is present both in C:\Users\Public\Obnovel\PWG\Files and in the hard-key..
        /// </summary>
        internal static string IDS_CMMNG04 {
            get {
                return ResourceManager.GetString("IDS_CMMNG04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error, Im certainly can&apos;t find the Obnovel license file. please verify it is present both in C:\Users\Public\Obnovel\PWG\Files and in the hard-key..
        /// </summary>
        internal static string IDS_CMMNU01 {
            get {
                return ResourceManager.GetString("IDS_CMMNU01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error, Im certainly can&apos;t find the Obnovel license file. please verify it is present both in C:\Users\Public\Obnovel\PWG\Files and in the hard-key..
        /// </summary>
        internal static string IDS_CMMNU02 {
            get {
                return ResourceManager.GetString("IDS_CMMNU02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error, Im certainly can&apos;t find the Obnovel license file. please verify it is present both in C:\Users\Public\Obnovel\PWG\Files and in the hard-key..
        /// </summary>
        internal static string IDS_CMMNU03 {
            get {
                return ResourceManager.GetString("IDS_CMMNU03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error, Im certainly can&apos;t find the Obnovel license file. please verify it is present both in C:\Users\Public\Obnovel\PWG\Files and in the hard-key..
        /// </summary>
        internal static string IDS_CMMNU04 {
            get {
                return ResourceManager.GetString("IDS_CMMNU04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The software has got no connection to the Obnovel server after multiple attempts. 
        ///
        ///Check your internet connection.
        /// </summary>
        internal static string IDS_CMSTP01 {
            get {
                return ResourceManager.GetString("IDS_CMSTP01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The software has got no connection to the Obnovel server after multiple attempts. 
        ///
        ///Check your internet connection.
        /// </summary>
        internal static string IDS_CMSTP02 {
            get {
                return ResourceManager.GetString("IDS_CMSTP02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The software has got no connection to the Obnovel server after multiple attempts. 
        ///
        ///Check your internet connection.
        /// </summary>
        internal static string IDS_CMSTP03 {
            get {
                return ResourceManager.GetString("IDS_CMSTP03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The software has got no connection to the Obnovel server after multiple attempts. 
        ///
        ///Check your internet connection.
        /// </summary>
        internal static string IDS_CMSTP04 {
            get {
                return ResourceManager.GetString("IDS_CMSTP04", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please wait...
        ///
        ///The package is being downloaded from the Obnovel server
        /// </summary>
        internal static string IDS_CMTUN01 {
            get {
                return ResourceManager.GetString("IDS_CMTUN01", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please wait...
        ///
        ///The package is being downloaded from the Obnovel server
        /// </summary>
        internal static string IDS_CMTUN02 {
            get {
                return ResourceManager.GetString("IDS_CMTUN02", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please wait...
        ///
        ///The package is being downloaded from the Obnovel server.
        /// </summary>
        internal static string IDS_CMTUN03 {
            get {
                return ResourceManager.GetString("IDS_CMTUN03", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The software has got no connection to the Obnovel server after multiple attempts. 
        ///
        ///Check your internet connection.
        /// </summary>
        internal static string IDS_CMTUN04 {
            get {
                return ResourceManager.GetString("IDS_CMTUN04", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Cerca una stringa localizzata simile a Coming soon.
        /// </summary>
        internal static string IDS_COMING_SOON {
            get {
                return ResourceManager.GetString("IDS_COMING_SOON", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Do you want to view the link about FAQ?.
        /// </summary>
        internal static string IDS_FAQ {
            get {
                return ResourceManager.GetString("IDS_FAQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Communication error.
        /// </summary>
        internal static string IDS_COMM_ERROR {
            get {
                return ResourceManager.GetString("IDS_COMM_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Cerca una stringa localizzata simile a Configuration Completed.
        /// </summary>
        internal static string IDS_CONF_COMPLETED {
            get {
                return ResourceManager.GetString("IDS_CONF_COMPLETED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Please insert a device in device position {0} to proceed with the writing..
        /// </summary>
        internal static string IDS_CONFIGURE_DEVICE {
            get {
                return ResourceManager.GetString("IDS_CONFIGURE_DEVICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a No device selected, checkmark the device you&apos;re intending to configure and repeat..
        /// </summary>
        internal static string IDS_CONFIGURE_DEVICES {
            get {
                return ResourceManager.GetString("IDS_CONFIGURE_DEVICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configuration KO.
        /// </summary>
        internal static string IDS_CONFIGURE_KO {
            get {
                return ResourceManager.GetString("IDS_CONFIGURE_KO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configuration Ok.
        /// </summary>
        internal static string IDS_CONFIGURE_OK {
            get {
                return ResourceManager.GetString("IDS_CONFIGURE_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configured.
        /// </summary>
        internal static string IDS_CONFIGURED {
            get {
                return ResourceManager.GetString("IDS_CONFIGURED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a This operation will erase the nand of the device {0} this will permanently erase all data contained there inside. Are you sure?.
        /// </summary>
        internal static string IDS_CONFIRM_DELETE_FILE {
            get {
                return ResourceManager.GetString("IDS_CONFIRM_DELETE_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a This operation will erase the nand of the device {0} this will permanently erase all data contained there inside. Are you sure?.
        /// </summary>
        internal static string IDS_CONFIRM_ERASE {
            get {
                return ResourceManager.GetString("IDS_CONFIRM_ERASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a This operation will trigger the recharge procedure for the device {0}, the procedure must be triggered from the operating system of the target with PCDiag 2.0 or above.
        ///
        ///Continue?.
        /// </summary>
        internal static string IDS_CONFIRM_RECHARGE {
            get {
                return ResourceManager.GetString("IDS_CONFIRM_RECHARGE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Are you sure to synchronize the device {0} with{1}?.
        /// </summary>
        internal static string IDS_CONFIRM_UPLOAD {
            get {
                return ResourceManager.GetString("IDS_CONFIRM_UPLOAD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a PWG Master does not support the simultaneous use of an MPI and an EWS or PCMini/Mini.
        ///Connect an EWS or a MPI.
        /// </summary>
        internal static string IDS_CONNECT_A_MASTER {
            get {
                return ResourceManager.GetString("IDS_CONNECT_A_MASTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a PWG Master does not support the simultaneous use of an MPI and an EWS or PCMini/Mini..
        /// </summary>
        internal static string IDS_CONNECT_ONLY_MASTER {
            get {
                return ResourceManager.GetString("IDS_CONNECT_ONLY_MASTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Connected.
        /// </summary>
        internal static string IDS_CONNECTED {
            get {
                return ResourceManager.GetString("IDS_CONNECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Connecting.
        /// </summary>
        internal static string IDS_CONNECTING {
            get {
                return ResourceManager.GetString("IDS_CONNECTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Connecting with server...
        /// </summary>
        internal static string IDS_CONNECTING_INTERNET {
            get {
                return ResourceManager.GetString("IDS_CONNECTING_INTERNET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Connecting with Master...
        /// </summary>
        internal static string IDS_CONNECTING_MASTER {
            get {
                return ResourceManager.GetString("IDS_CONNECTING_MASTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Connecting with PWG...
        /// </summary>
        internal static string IDS_CONNECTING_PWG {
            get {
                return ResourceManager.GetString("IDS_CONNECTING_PWG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Contracts.
        /// </summary>
        internal static string IDS_CONTRACTS {
            get {
                return ResourceManager.GetString("IDS_CONTRACTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Cerca una stringa localizzata simile a Corrupted.
        /// </summary>
        internal static string IDS_CORRUPTED {
            get {
                return ResourceManager.GetString("IDS_CORRUPTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Creating database..
        /// </summary>
        internal static string IDS_CREATING_DATABASE {
            get {
                return ResourceManager.GetString("IDS_CREATING_DATABASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Creation of the updating database is successfully completed.
        ///Files are saved in C:/Users/Public/Obnovel/PWG/Data/Version of the product.0.
        /// </summary>
        internal static string IDS_CREATING_DATABASE_COMPLETED {
            get {
                return ResourceManager.GetString("IDS_CREATING_DATABASE_COMPLETED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Creating Database Ok.
        /// </summary>
        internal static string IDS_CREATING_DATABASE_OK {
            get {
                return ResourceManager.GetString("IDS_CREATING_DATABASE_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Custom.
        /// </summary>
        internal static string IDS_CUSTOM {
            get {
                return ResourceManager.GetString("IDS_CUSTOM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Data Bank Configure.
        /// </summary>
        internal static string IDS_DATABANK_CONFIGURE {
            get {
                return ResourceManager.GetString("IDS_DATABANK_CONFIGURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Datalogging.
        /// </summary>
        internal static string IDS_DATALOGGING_TITLE {
            get {
                return ResourceManager.GetString("IDS_DATALOGGING_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Default templates are read only.
        /// </summary>
        internal static string IDS_DEFAULT_IS_READONLY {
            get {
                return ResourceManager.GetString("IDS_DEFAULT_IS_READONLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Default Templates.
        /// </summary>
        internal static string IDS_DEFAULT_TEMPLATES {
            get {
                return ResourceManager.GetString("IDS_DEFAULT_TEMPLATES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Device.
        /// </summary>
        internal static string IDS_DEVICE {
            get {
                return ResourceManager.GetString("IDS_DEVICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Empty.
        /// </summary>
        internal static string IDS_DEVICE_EMPTY {
            get {
                return ResourceManager.GetString("IDS_DEVICE_EMPTY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Not Initialized.
        /// </summary>
        internal static string IDS_DEVICE_NOT_INITIALIZED {
            get {
                return ResourceManager.GetString("IDS_DEVICE_NOT_INITIALIZED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Disconnect.
        /// </summary>
        internal static string IDS_DISCONNECT {
            get {
                return ResourceManager.GetString("IDS_DISCONNECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Disconnect from connected PRO.
        /// </summary>
        internal static string IDS_DISCONNECT_PRO {
            get {
                return ResourceManager.GetString("IDS_DISCONNECT_PRO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Disconnect from connected Slave.
        /// </summary>
        internal static string IDS_DISCONNECT_SLAVE {
            get {
                return ResourceManager.GetString("IDS_DISCONNECT_SLAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Turn Right.
        /// </summary>
        internal static string IDS_DLOG_BEHIND {
            get {
                return ResourceManager.GetString("IDS_DLOG_BEHIND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Turn Left.
        /// </summary>
        internal static string IDS_DLOG_BRIGHT {
            get {
                return ResourceManager.GetString("IDS_DLOG_BRIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Lower.
        /// </summary>
        internal static string IDS_DLOG_DOWN {
            get {
                return ResourceManager.GetString("IDS_DLOG_DOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Upper.
        /// </summary>
        internal static string IDS_DLOG_UP {
            get {
                return ResourceManager.GetString("IDS_DLOG_UP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Write&lt;CR&gt;&lt;LF&gt;.
        /// </summary>
        internal static string IDS_DO_WRITE {
            get {
                return ResourceManager.GetString("IDS_DO_WRITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Cerca una stringa localizzata simile a Download of the original file is required for the selected vehicle.
        /// </summary>
        internal static string IDS_DOWNLOAD_ORI {
            get {
                return ResourceManager.GetString("IDS_DOWNLOAD_ORI", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Download configuration files.
        /// </summary>
        internal static string IDS_DWL_CONFIG_FILES {
            get {
                return ResourceManager.GetString("IDS_DWL_CONFIG_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Download enable flags.
        /// </summary>
        internal static string IDS_DWL_ENABLE_FLAGS {
            get {
                return ResourceManager.GetString("IDS_DWL_ENABLE_FLAGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Download installer.
        /// </summary>
        internal static string IDS_DWL_INSTALLER {
            get {
                return ResourceManager.GetString("IDS_DWL_INSTALLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Download test protocols.
        /// </summary>
        internal static string IDS_DWL_TEST_PROTOCOLS {
            get {
                return ResourceManager.GetString("IDS_DWL_TEST_PROTOCOLS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Download upgrades.
        /// </summary>
        internal static string IDS_DWL_UPGRADES {
            get {
                return ResourceManager.GetString("IDS_DWL_UPGRADES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Erase Ok.
        /// </summary>
        internal static string IDS_ERASE_OK {
            get {
                return ResourceManager.GetString("IDS_ERASE_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Erasing...
        /// </summary>
        internal static string IDS_ERASING {
            get {
                return ResourceManager.GetString("IDS_ERASING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Export To.
        /// </summary>
        internal static string IDS_EXPORT_TO {
            get {
                return ResourceManager.GetString("IDS_EXPORT_TO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a NOTE: Wrong Checksum corrected.
        /// </summary>
        internal static string IDS_FILE_CKS_CORRECTED {
            get {
                return ResourceManager.GetString("IDS_FILE_CKS_CORRECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a NOTE: Checksum not tested.
        /// </summary>
        internal static string IDS_FILE_CKS_NOT_TESTED {
            get {
                return ResourceManager.GetString("IDS_FILE_CKS_NOT_TESTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a NOTE: Wrong Checksum.
        /// </summary>
        internal static string IDS_FILE_CKS_WRONG {
            get {
                return ResourceManager.GetString("IDS_FILE_CKS_WRONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a File not found.
        /// </summary>
        internal static string IDS_FILE_NOT_FOUND {
            get {
                return ResourceManager.GetString("IDS_FILE_NOT_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The files to upload were not found in the Files directory. Please check both files are present and named correctly.
        /// </summary>
        internal static string IDS_FILE_NOTFOUND {
            get {
                return ResourceManager.GetString("IDS_FILE_NOTFOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Image saved to: {0}.
        /// </summary>
        internal static string IDS_FILE_SAVED {
            get {
                return ResourceManager.GetString("IDS_FILE_SAVED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a File System Install.
        /// </summary>
        internal static string IDS_FILE_SYSTEM_INSTALL {
            get {
                return ResourceManager.GetString("IDS_FILE_SYSTEM_INSTALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a ERROR: The file {0} does not belong to the selected vehicle.
        ///The file {1} is not requested for {2} {3} ECU {4}..
        /// </summary>
        internal static string IDS_FILEID_ERROR {
            get {
                return ResourceManager.GetString("IDS_FILEID_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a NOTE: The file {0} could be associated with {1} {2} ECU {3}.
        ///This operation may produce a wrong or unreadable file..
        /// </summary>
        internal static string IDS_FILEID_WARNING {
            get {
                return ResourceManager.GetString("IDS_FILEID_WARNING", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Cerca una stringa localizzata simile a File length mismatch.
        /// </summary>
        internal static string IDS_FILESIZE_WRONG {
            get {
                return ResourceManager.GetString("IDS_FILESIZE_WRONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Format Nand.
        /// </summary>
        internal static string IDS_FORMAT_NAND {
            get {
                return ResourceManager.GetString("IDS_FORMAT_NAND", resourceCulture);
            }
        }
        
        internal static string IDS_FULL_ROW_DELETE {
            get {
                return ResourceManager.GetString("IDS_FULL_ROW_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error while creating an installer for OEM.
        ///The file system_install was not found.
        ///
        ///Pleas execute uninstall and install again.
        /// </summary>
        internal static string IDS_GENERATE_INSTALLER_ERROR {
            get {
                return ResourceManager.GetString("IDS_GENERATE_INSTALLER_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The installer for OEM has been generated successfully.
        ///You will find the file PWGSetupForOEM.exe in C:/Users/Public/Obnovel/pwg/Files.
        /// </summary>
        internal static string IDS_GENERATE_INSTALLER_OK {
            get {
                return ResourceManager.GetString("IDS_GENERATE_INSTALLER_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generating installer file, please wait...
        /// </summary>
        internal static string IDS_GENERATING_INSTALLER {
            get {
                return ResourceManager.GetString("IDS_GENERATING_INSTALLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Generating setup...
        /// </summary>
        internal static string IDS_GENERATING_SETUP {
            get {
                return ResourceManager.GetString("IDS_GENERATING_SETUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Getting device info....
        /// </summary>
        internal static string IDS_GETTING_INFO {
            get {
                return ResourceManager.GetString("IDS_GETTING_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Group.
        /// </summary>
        internal static string IDS_GROUP {
            get {
                return ResourceManager.GetString("IDS_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Identification has been successfully completed.
        ///
        ///Connect the leads and start the reading procedure..
        /// </summary>
        internal static string IDS_IDENTIFIED {
            get {
                return ResourceManager.GetString("IDS_IDENTIFIED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Identification in progress.
        ///
        ///Please wait..
        /// </summary>
        internal static string IDS_IDENTIFYING {
            get {
                return ResourceManager.GetString("IDS_IDENTIFYING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Internet Link.
        /// </summary>
        internal static string IDS_ILK_INTERNET_LINK {
            get {
                return ResourceManager.GetString("IDS_ILK_INTERNET_LINK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Retry.
        /// </summary>
        internal static string IDS_ILK_RETRY {
            get {
                return ResourceManager.GetString("IDS_ILK_RETRY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Images.
        /// </summary>
        internal static string IDS_IMAGES {
            get {
                return ResourceManager.GetString("IDS_IMAGES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert image(s).
        /// </summary>
        internal static string IDS_INSERT_IMAGES {
            get {
                return ResourceManager.GetString("IDS_INSERT_IMAGES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert remakrs.
        /// </summary>
        internal static string IDS_INSERT_REMARKS {
            get {
                return ResourceManager.GetString("IDS_INSERT_REMARKS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert template.
        /// </summary>
        internal static string IDS_INSERT_TEMPLATE {
            get {
                return ResourceManager.GetString("IDS_INSERT_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert translation(s).
        /// </summary>
        internal static string IDS_INSERT_TRANSLATIONS {
            get {
                return ResourceManager.GetString("IDS_INSERT_TRANSLATIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Insert Vehicle(s).
        /// </summary>
        internal static string IDS_INSERT_VEHICLEFILE {
            get {
                return ResourceManager.GetString("IDS_INSERT_VEHICLEFILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Installation Manager.
        /// </summary>
        internal static string IDS_INSTALL_MANAGER {
            get {
                return ResourceManager.GetString("IDS_INSTALL_MANAGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a File system Installer found.
        ///
        ///Proceed with the generation of the installer for the OEM?.
        /// </summary>
        internal static string IDS_INSTALLER_FOUND {
            get {
                return ResourceManager.GetString("IDS_INSTALLER_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Delete devices from the list.
        /// </summary>
        internal static string IDS_LIST_DELETE {
            get {
                return ResourceManager.GetString("IDS_LIST_DELETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Load Manager.
        /// </summary>
        internal static string IDS_LOAD_MANAGER {
            get {
                return ResourceManager.GetString("IDS_LOAD_MANAGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Loading.
        /// </summary>
        internal static string IDS_LOAD_TPL {
            get {
                return ResourceManager.GetString("IDS_LOAD_TPL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Loading...
        /// </summary>
        internal static string IDS_LOADING {
            get {
                return ResourceManager.GetString("IDS_LOADING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Reset Log.
        /// </summary>
        internal static string IDS_LOG_RESET {
            get {
                return ResourceManager.GetString("IDS_LOG_RESET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Start Log.
        /// </summary>
        internal static string IDS_LOG_START {
            get {
                return ResourceManager.GetString("IDS_LOG_START", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Stop Log.
        /// </summary>
        internal static string IDS_LOG_STOP {
            get {
                return ResourceManager.GetString("IDS_LOG_STOP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a PWG Master.
        /// </summary>
        internal static string IDS_MAIN_TITLE {
            get {
                return ResourceManager.GetString("IDS_MAIN_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Maybe a Mod?.
        /// </summary>
        internal static string IDS_MAYBE_MOD {
            get {
                return ResourceManager.GetString("IDS_MAYBE_MOD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a An MD5 check function is present on the file but it was not tested nor regenerated. The MPI will not calculate nor check the MD5 accordingly to this setting..
        /// </summary>
        internal static string IDS_MD5_DISABLED {
            get {
                return ResourceManager.GetString("IDS_MD5_DISABLED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Type mod Description before writing.
        /// </summary>
        internal static string IDS_MOD_DESC_REQUIRED {
            get {
                return ResourceManager.GetString("IDS_MOD_DESC_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Name.
        /// </summary>
        internal static string IDS_NAME {
            get {
                return ResourceManager.GetString("IDS_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Connect your PC to internet and try again..
        /// </summary>
        internal static string IDS_NEED_INTERNET {
            get {
                return ResourceManager.GetString("IDS_NEED_INTERNET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a In order to import .upd files or translations you must be PRO on SSO System..
        /// </summary>
        internal static string IDS_NEED_REGISTRATION_SSO {
            get {
                return ResourceManager.GetString("IDS_NEED_REGISTRATION_SSO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a New.
        /// </summary>
        internal static string IDS_NEW {
            get {
                return ResourceManager.GetString("IDS_NEW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a PWG Form files (*.pwf)|*.pwf.
        /// </summary>
        internal static string IDS_NEW_TRANSLATEFORM {
            get {
                return ResourceManager.GetString("IDS_NEW_TRANSLATEFORM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a New1.
        /// </summary>
        internal static string IDS_NEW1 {
            get {
                return ResourceManager.GetString("IDS_NEW1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a No blanks can be typed in this field..
        /// </summary>
        internal static string IDS_NO_BLANKS {
            get {
                return ResourceManager.GetString("IDS_NO_BLANKS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a No Extension.
        /// </summary>
        internal static string IDS_NO_EXTENSION {
            get {
                return ResourceManager.GetString("IDS_NO_EXTENSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a No Internet Connection.
        /// </summary>
        internal static string IDS_NO_INTERNET {
            get {
                return ResourceManager.GetString("IDS_NO_INTERNET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a No Obnovel license found.
        /// </summary>
        internal static string IDS_NO_LICENSE {
            get {
                return ResourceManager.GetString("IDS_NO_LICENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a No test was schedulad on this file..
        /// </summary>
        internal static string IDS_NO_VECTOR_TEST {
            get {
                return ResourceManager.GetString("IDS_NO_VECTOR_TEST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a No vehicle {0} with reference {1} in your database.  .
        /// </summary>
        internal static string IDS_NO_VEHICLE {
            get {
                return ResourceManager.GetString("IDS_NO_VEHICLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a No Vehicles.
        /// </summary>
        internal static string IDS_NO_VEHICLES {
            get {
                return ResourceManager.GetString("IDS_NO_VEHICLES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The connected device is not a valid PWG2008 MASTER. Connect properly.
        /// </summary>
        internal static string IDS_NOT_A_MASTER {
            get {
                return ResourceManager.GetString("IDS_NOT_A_MASTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a No connected PRO!.
        /// </summary>
        internal static string IDS_NOT_A_PRO {
            get {
                return ResourceManager.GetString("IDS_NOT_A_PRO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a No user logged!.
        /// </summary>
        internal static string IDS_NOT_A_USER {
            get {
                return ResourceManager.GetString("IDS_NOT_A_USER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Not assigned.
        /// </summary>
        internal static string IDS_NOT_ASSIGNED {
            get {
                return ResourceManager.GetString("IDS_NOT_ASSIGNED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Not Configured.
        /// </summary>
        internal static string IDS_NOT_CONFIGURED {
            get {
                return ResourceManager.GetString("IDS_NOT_CONFIGURED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Not Connected.
        /// </summary>
        internal static string IDS_NOT_CONNECTED {
            get {
                return ResourceManager.GetString("IDS_NOT_CONNECTED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nand not erasable in actual circumstances. Please infrom technical support to proceed with erase..
        /// </summary>
        internal static string IDS_NOT_ERASABLE {
            get {
                return ResourceManager.GetString("IDS_NOT_ERASABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Not Present.
        /// </summary>
        internal static string IDS_NOT_PRESENT {
            get {
                return ResourceManager.GetString("IDS_NOT_PRESENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a This protocol selection is not selectable.
        /// </summary>
        internal static string IDS_NOT_SELECTABLE {
            get {
                return ResourceManager.GetString("IDS_NOT_SELECTABLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nothing to Backup..
        /// </summary>
        internal static string IDS_NOTHING_TO_BACKUP {
            get {
                return ResourceManager.GetString("IDS_NOTHING_TO_BACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nothing to Erase..
        /// </summary>
        internal static string IDS_NOTHING_TO_ERASE {
            get {
                return ResourceManager.GetString("IDS_NOTHING_TO_ERASE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Operation Competed.
        /// </summary>
        internal static string IDS_OPERATION_COMPLETED {
            get {
                return ResourceManager.GetString("IDS_OPERATION_COMPLETED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Original file read.
        /// </summary>
        internal static string IDS_ORI_FILE_READ {
            get {
                return ResourceManager.GetString("IDS_ORI_FILE_READ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The original file is required for the file system to be installed on device..
        /// </summary>
        internal static string IDS_ORI_FILE_REQUIRED {
            get {
                return ResourceManager.GetString("IDS_ORI_FILE_REQUIRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The original file does not match with the one expected. Ensure the read procedure were executed with a proper hw_key and dashboard fix current content..
        /// </summary>
        internal static string IDS_ORI_FILE_WRONG {
            get {
                return ResourceManager.GetString("IDS_ORI_FILE_WRONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Original Existing?.
        /// </summary>
        internal static string IDS_ORIGINAL_EXISTING {
            get {
                return ResourceManager.GetString("IDS_ORIGINAL_EXISTING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a This operation will overwrite the image: {0}.
        ///Proceed?.
        /// </summary>
        internal static string IDS_OVERWRITE_FILE {
            get {
                return ResourceManager.GetString("IDS_OVERWRITE_FILE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a You are about to overwrite image(s). Proceed?.
        /// </summary>
        internal static string IDS_OVERWRITE_IMAGES {
            get {
                return ResourceManager.GetString("IDS_OVERWRITE_IMAGES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Warning! Template already present.
        ///This operation will overwrite.
        ///
        ///Proceed?.
        /// </summary>
        internal static string IDS_OVERWRITE_TEMPLATE {
            get {
                return ResourceManager.GetString("IDS_OVERWRITE_TEMPLATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a You are about to overwrite translation(s). Proceed?.
        /// </summary>
        internal static string IDS_OVERWRITE_TRANSLATIONS {
            get {
                return ResourceManager.GetString("IDS_OVERWRITE_TRANSLATIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a You are about to overwrite existing vehicles. Proceed?.
        /// </summary>
        internal static string IDS_OVERWRITE_VEHICLES {
            get {
                return ResourceManager.GetString("IDS_OVERWRITE_VEHICLES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a please wait....
        /// </summary>
        internal static string IDS_PLEASE_WAIT {
            get {
                return ResourceManager.GetString("IDS_PLEASE_WAIT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Present.
        /// </summary>
        internal static string IDS_PRESENT {
            get {
                return ResourceManager.GetString("IDS_PRESENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Protocols.
        /// </summary>
        internal static string IDS_PROTOCOLS {
            get {
                return ResourceManager.GetString("IDS_PROTOCOLS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Read Error.
        /// </summary>
        internal static string IDS_READ_ERROR {
            get {
                return ResourceManager.GetString("IDS_READ_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Reading...
        /// </summary>
        internal static string IDS_READING {
            get {
                return ResourceManager.GetString("IDS_READING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Reading Files.
        /// </summary>
        internal static string IDS_READING_FILES {
            get {
                return ResourceManager.GetString("IDS_READING_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ready.
        /// </summary>
        internal static string IDS_READY {
            get {
                return ResourceManager.GetString("IDS_READY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Reference.
        /// </summary>
        internal static string IDS_REFERENCE {
            get {
                return ResourceManager.GetString("IDS_REFERENCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Release Note.
        /// </summary>
        internal static string IDS_RELEASE_NOTE {
            get {
                return ResourceManager.GetString("IDS_RELEASE_NOTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Save/Backup the original file is required before proceeding.
        ///
        ///Do you want to do it now?.
        /// </summary>
        internal static string IDS_REQUEST_SAVE_VARIATIONS {
            get {
                return ResourceManager.GetString("IDS_REQUEST_SAVE_VARIATIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The HID device is connected and working.
        ///However HID device is unsupported by operating system.
        ///
        ///Please complete all update functions before proceeding with activation.
        ///
        ///To allow PWG Master to use the HID device please proceed with the following steps:
        ///1- Extract devcon.exe from C:\Obnovel\PWG\Help\Tools\Devcon.7z to C:\Windows\System32
        ///2- Extract bcdedit.exe from C:\Obnovel\PWG\Help\Tools\bcdedit.7z to &lt;your disk (ex. C:)
        /// </summary>
        internal static string IDS_RESTART_HID_KO {
            get {
                return ResourceManager.GetString("IDS_RESTART_HID_KO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a File system Upgrade/Configuration completed.
        ///please restart PWG Master to have HID communications working.
        ///
        ///Press OK button to close PWG Master..
        /// </summary>
        internal static string IDS_RESTART_HID_KO_RESTART_APP {
            get {
                return ResourceManager.GetString("IDS_RESTART_HID_KO_RESTART_APP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a File system Upgrade/Configuration completed.
        ///Please reboot your device with one of the installed firmware configuration by selecting the hide-drop and pres OK button to close PWG Master..
        /// </summary>
        internal static string IDS_RESTART_HID_KO_RESTART_APP_TPL {
            get {
                return ResourceManager.GetString("IDS_RESTART_HID_KO_RESTART_APP_TPL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Restore files.
        /// </summary>
        internal static string IDS_RESTORE_FILES {
            get {
                return ResourceManager.GetString("IDS_RESTORE_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Restore Ok.
        /// </summary>
        internal static string IDS_RESTORE_OK {
            get {
                return ResourceManager.GetString("IDS_RESTORE_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Restoring...
        /// </summary>
        internal static string IDS_RESTORING {
            get {
                return ResourceManager.GetString("IDS_RESTORING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Save communication log.
        /// </summary>
        internal static string IDS_SAVE_LOG {
            get {
                return ResourceManager.GetString("IDS_SAVE_LOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Screen.
        /// </summary>
        internal static string IDS_SCREEN {
            get {
                return ResourceManager.GetString("IDS_SCREEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Searching for EWS license.
        /// </summary>
        internal static string IDS_SEARCH_FOR_LICENSE {
            get {
                return ResourceManager.GetString("IDS_SEARCH_FOR_LICENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Searching for upgrades.
        ///
        ///Please Wait...
        /// </summary>
        internal static string IDS_SEARCH_FOR_UPGRADES {
            get {
                return ResourceManager.GetString("IDS_SEARCH_FOR_UPGRADES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Search file system Installer.
        /// </summary>
        internal static string IDS_SEARCH_INSTALLER {
            get {
                return ResourceManager.GetString("IDS_SEARCH_INSTALLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Select image(s).
        /// </summary>
        internal static string IDS_SELECT_GRAPHICS {
            get {
                return ResourceManager.GetString("IDS_SELECT_GRAPHICS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Select translation(s).
        /// </summary>
        internal static string IDS_SELECT_TRANSLATION {
            get {
                return ResourceManager.GetString("IDS_SELECT_TRANSLATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Select Vehicle(s).
        /// </summary>
        internal static string IDS_SELECT_VEHICLES {
            get {
                return ResourceManager.GetString("IDS_SELECT_VEHICLES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The Upgrade service is not available. please try again later. if the problem persists please contact technical support..
        /// </summary>
        internal static string IDS_SERVER_ERROR {
            get {
                return ResourceManager.GetString("IDS_SERVER_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Synchronize Devices.
        /// </summary>
        internal static string IDS_SYNC {
            get {
                return ResourceManager.GetString("IDS_SYNC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Synchronization KO.
        /// </summary>
        internal static string IDS_SYNC_KO {
            get {
                return ResourceManager.GetString("IDS_SYNC_KO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The device is already synchronized with the available files.
        ///Check on proper hardware item or enable protocols to develop a synchronization..
        /// </summary>
        internal static string IDS_SYNC_NO {
            get {
                return ResourceManager.GetString("IDS_SYNC_NO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Synchronization Ok.
        /// </summary>
        internal static string IDS_SYNC_OK {
            get {
                return ResourceManager.GetString("IDS_SYNC_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Synchronization completed.
        /// </summary>
        internal static string IDS_SYNC_OK1 {
            get {
                return ResourceManager.GetString("IDS_SYNC_OK1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Update Device.
        /// </summary>
        internal static string IDS_SYNC_UPDATE {
            get {
                return ResourceManager.GetString("IDS_SYNC_UPDATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Synchronization required.
        /// </summary>
        internal static string IDS_SYNC_YES {
            get {
                return ResourceManager.GetString("IDS_SYNC_YES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Template Manager.
        /// </summary>
        internal static string IDS_TEMPLATE_MANAGER {
            get {
                return ResourceManager.GetString("IDS_TEMPLATE_MANAGER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Transfer graphics completed.
        /// </summary>
        internal static string IDS_TRANFER_GRAPHICS_COMPLETE {
            get {
                return ResourceManager.GetString("IDS_TRANFER_GRAPHICS_COMPLETE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Translations.
        /// </summary>
        internal static string IDS_TRANSLATIONS {
            get {
                return ResourceManager.GetString("IDS_TRANSLATIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Type.
        /// </summary>
        internal static string IDS_TYPE {
            get {
                return ResourceManager.GetString("IDS_TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Unknown.
        /// </summary>
        internal static string IDS_UNKNOWN {
            get {
                return ResourceManager.GetString("IDS_UNKNOWN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Update Custom Files.
        /// </summary>
        internal static string IDS_UPDATE_CUSTOM_FILES {
            get {
                return ResourceManager.GetString("IDS_UPDATE_CUSTOM_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Update Template on this device.
        /// </summary>
        internal static string IDS_UPDATE_TPL_DEVICE {
            get {
                return ResourceManager.GetString("IDS_UPDATE_TPL_DEVICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a EEERROR! It was not possible to fully update template on the device..
        /// </summary>
        internal static string IDS_UPDATE_TPL_DEVICE_ERR {
            get {
                return ResourceManager.GetString("IDS_UPDATE_TPL_DEVICE_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Upgrade operation was successfully completed..
        /// </summary>
        internal static string IDS_UPGRADE_OK {
            get {
                return ResourceManager.GetString("IDS_UPGRADE_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a File system detected on this device..
        /// </summary>
        internal static string IDS_UPGRADE_PRESENT {
            get {
                return ResourceManager.GetString("IDS_UPGRADE_PRESENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a No file system detected on this device, proceed with a configuration to install PWG file system..
        /// </summary>
        internal static string IDS_UPGRADE_WRONG {
            get {
                return ResourceManager.GetString("IDS_UPGRADE_WRONG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Upgrading Device.
        /// </summary>
        internal static string IDS_UPGRADING_DEVICE {
            get {
                return ResourceManager.GetString("IDS_UPGRADING_DEVICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Upload test protocols.
        /// </summary>
        internal static string IDS_UPL_TEST_PROTOCOLS {
            get {
                return ResourceManager.GetString("IDS_UPL_TEST_PROTOCOLS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a User Templates.
        /// </summary>
        internal static string IDS_USER_TEMPLATES {
            get {
                return ResourceManager.GetString("IDS_USER_TEMPLATES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Vehicles.
        /// </summary>
        internal static string IDS_VEHICLES {
            get {
                return ResourceManager.GetString("IDS_VEHICLES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Bikes.
        /// </summary>
        internal static string IDS_VEHICLES_BIKES {
            get {
                return ResourceManager.GetString("IDS_VEHICLES_BIKES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Boats.
        /// </summary>
        internal static string IDS_VEHICLES_BOATS {
            get {
                return ResourceManager.GetString("IDS_VEHICLES_BOATS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Cars.
        /// </summary>
        internal static string IDS_VEHICLES_CARS {
            get {
                return ResourceManager.GetString("IDS_VEHICLES_CARS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Planes.
        /// </summary>
        internal static string IDS_VEHICLES_PLANES {
            get {
                return ResourceManager.GetString("IDS_VEHICLES_PLANES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tractors.
        /// </summary>
        internal static string IDS_VEHICLES_TRACTORS {
            get {
                return ResourceManager.GetString("IDS_VEHICLES_TRACTORS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Trucks.
        /// </summary>
        internal static string IDS_VEHICLES_TRUCKS {
            get {
                return ResourceManager.GetString("IDS_VEHICLES_TRUCKS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Verify Check Sum.
        /// </summary>
        internal static string IDS_VERIFY_CKS {
            get {
                return ResourceManager.GetString("IDS_VERIFY_CKS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Verify Devices.
        /// </summary>
        internal static string IDS_VERIFY_DEVICES {
            get {
                return ResourceManager.GetString("IDS_VERIFY_DEVICES", resourceCulture);
            }
        }
        
        /// <summary>
        ///    Cerca una stringa localizzata simile a Write Ok.
        /// </summary>
        internal static string IDS_WRITE_OK {
            get {
                return ResourceManager.GetString("IDS_WRITE_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Writing...
        /// </summary>
        internal static string IDS_WRITING {
            get {
                return ResourceManager.GetString("IDS_WRITING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Wrong group, selection of device disabled.
        ///Group {0} does not match with read groups..
        /// </summary>
        internal static string IDS_WRONG_GROUP {
            get {
                return ResourceManager.GetString("IDS_WRONG_GROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a The connected master is not the one declared in the read file.
        /// </summary>
        internal static string IDS_WRONG_MASTER {
            get {
                return ResourceManager.GetString("IDS_WRONG_MASTER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Screen size mismatch.
        ///
        ///Image width is {0} pixels.
        ///Width expected is {1} pixels..
        /// </summary>
        internal static string IDS_WRONG_SIZE_SCREEN {
            get {
                return ResourceManager.GetString("IDS_WRONG_SIZE_SCREEN", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una risorsa localizzata di tipo System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Logo {
            get {
                object obj = ResourceManager.GetObject("Logo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap NewBackground {
            get {
                object obj = ResourceManager.GetObject("NewBackground", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap newLogo {
            get {
                object obj = ResourceManager.GetObject("newLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap PrevPage {
            get {
                object obj = ResourceManager.GetObject("PrevPage", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap release_note {
            get {
                object obj = ResourceManager.GetObject("release_note", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Save {
            get {
                object obj = ResourceManager.GetObject("Save", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Section already present to write, section skipped.
        /// </summary>
        internal static string SECTION_ALREADY_PRESENT {
            get {
                return ResourceManager.GetString("SECTION_ALREADY_PRESENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Section CRC32 error, file opened in readonly mode.
        ///
        ///Do you want to anyway opet the file selected?.
        /// </summary>
        internal static string SECTION_CRC32_ERROR {
            get {
                return ResourceManager.GetString("SECTION_CRC32_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error, cannot read section index information.
        /// </summary>
        internal static string SECTION_INDEX_NOT_PRESENT {
            get {
                return ResourceManager.GetString("SECTION_INDEX_NOT_PRESENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Group mismatch.
        /// </summary>
        internal static string SECTION_MISMATCH {
            get {
                return ResourceManager.GetString("SECTION_MISMATCH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Section not supported by the file opened. Section not present.
        /// </summary>
        internal static string SECTION_NOT_PRESENT {
            get {
                return ResourceManager.GetString("SECTION_NOT_PRESENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Saving file information are not supported in description mode..
        /// </summary>
        internal static string SECTION_NOT_SUPPORTED_FOR_DESC {
            get {
                return ResourceManager.GetString("SECTION_NOT_SUPPORTED_FOR_DESC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a read file for the specified section is not supported by this software version..
        /// </summary>
        internal static string SECTION_NOT_SUPPORTED_FOR_READ {
            get {
                return ResourceManager.GetString("SECTION_NOT_SUPPORTED_FOR_READ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Save information for the specified section is not supported by this software version..
        /// </summary>
        internal static string SECTION_NOT_SUPPORTED_FOR_WRITE {
            get {
                return ResourceManager.GetString("SECTION_NOT_SUPPORTED_FOR_WRITE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error, cannot decompress section.
        /// </summary>
        internal static string U_FILE_ERROR_DECOMPRESS {
            get {
                return ResourceManager.GetString("U_FILE_ERROR_DECOMPRESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a File not found, unable to write .upd file..
        /// </summary>
        internal static string U_FILE_NOTFOUND {
            get {
                return ResourceManager.GetString("U_FILE_NOTFOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized resource of type System.Drawing.Bitmap.
        /// </summary>
        internal static System.Drawing.Bitmap Upload {
            get {
                object obj = ResourceManager.GetObject("Upload", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Buffer size error!.
        /// </summary>
        internal static string USB_BUFFSIZE_ERR {
            get {
                return ResourceManager.GetString("USB_BUFFSIZE_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Clear error occurred!.
        /// </summary>
        internal static string USB_CLEAR_ERR {
            get {
                return ResourceManager.GetString("USB_CLEAR_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Configuration Error!.
        /// </summary>
        internal static string USB_CONFIGURATION_ERROR {
            get {
                return ResourceManager.GetString("USB_CONFIGURATION_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Crc32 Error!.
        /// </summary>
        internal static string USB_CRC32_ERR {
            get {
                return ResourceManager.GetString("USB_CRC32_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Erase Error!.
        /// </summary>
        internal static string USB_ERASE_ERR {
            get {
                return ResourceManager.GetString("USB_ERASE_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error during the image file backup!.
        /// </summary>
        internal static string USB_ERROR_BACKUP {
            get {
                return ResourceManager.GetString("USB_ERROR_BACKUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error during the log file backup!.
        /// </summary>
        internal static string USB_ERROR_LOG {
            get {
                return ResourceManager.GetString("USB_ERROR_LOG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error during the report file backup!.
        /// </summary>
        internal static string USB_ERROR_REPORT {
            get {
                return ResourceManager.GetString("USB_ERROR_REPORT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error during the image file restore!.
        /// </summary>
        internal static string USB_ERROR_RESTORE {
            get {
                return ResourceManager.GetString("USB_ERROR_RESTORE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error in function exclusion!.
        /// </summary>
        internal static string USB_ERROR_TYPEPWG {
            get {
                return ResourceManager.GetString("USB_ERROR_TYPEPWG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error during the sector update!.
        /// </summary>
        internal static string USB_ERROR_UPDCNT_SECTOR {
            get {
                return ResourceManager.GetString("USB_ERROR_UPDCNT_SECTOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a file not found!.
        /// </summary>
        internal static string USB_FILE_NOT_EXIST {
            get {
                return ResourceManager.GetString("USB_FILE_NOT_EXIST", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a File system error!.
        /// </summary>
        internal static string USB_FILE_SYSTEM_ERROR {
            get {
                return ResourceManager.GetString("USB_FILE_SYSTEM_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Command Invalid!.
        /// </summary>
        internal static string USB_INVALID_COMMAND_ERR {
            get {
                return ResourceManager.GetString("USB_INVALID_COMMAND_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Invalid File Name Too Long Error!.
        /// </summary>
        internal static string USB_INVALID_FILENAMETOOLONG_ERR {
            get {
                return ResourceManager.GetString("USB_INVALID_FILENAMETOOLONG_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Open File Error!.
        /// </summary>
        internal static string USB_INVALID_OPEN_FILE_ERR {
            get {
                return ResourceManager.GetString("USB_INVALID_OPEN_FILE_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a File pwb non valido!.
        /// </summary>
        internal static string USB_INVALID_PWGTYPE {
            get {
                return ResourceManager.GetString("USB_INVALID_PWGTYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Error in deleting backup folder!.
        /// </summary>
        internal static string USB_REMOVE_FILE_ERR {
            get {
                return ResourceManager.GetString("USB_REMOVE_FILE_ERR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a System Error!.
        /// </summary>
        internal static string USB_SYSTEM_ERROR {
            get {
                return ResourceManager.GetString("USB_SYSTEM_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a I&apos;m Unable to read files correctly. Please check the correct processor is selected for your eecu and try again.
        ///If problem persists, the target module can be protected so applying reverse it is not possible to extract any file..
        /// </summary>
        internal static string USB_UNIQUE_ERROR {
            get {
                return ResourceManager.GetString("USB_UNIQUE_ERROR", resourceCulture);
            }
        }
    }
}
