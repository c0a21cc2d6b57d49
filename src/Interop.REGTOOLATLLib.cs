/*
 * Hosts an ActiveX control, identified by a fixed class ID, inside a Windows Forms AxHost so it
 * can sit on a form, and exposes its interface as ordinary .NET members. The control's interface
 * is fetched once, when AxHost calls AttachInterfaces after the control is created, and stored in
 * one field that every member reads. Each property and method first checks that field and, if it
 * is null, throws InvalidActiveXStateException naming itself and its invoke kind. Otherwise it
 * passes its arguments through unchanged and returns the control's result as is, so no member is
 * usable before the control is attached.
 */
namespace AxREGTOOLATLLib {


    [System.ComponentModel.DesignTimeVisibleAttribute(true)]
    [System.Windows.Forms.AxHost.ClsidAttribute("{e421f527-cea6-11d3-b0c4-0050043a2f5b}")]
    public class AxRegTool : System.Windows.Forms.AxHost {
        /// <summary>
        /// Holds the control's interface and is shared by every member below; it is null until
        /// AttachInterfaces succeeds and stays null if that fails.
        /// </summary>
        private REGTOOLATLLib.IRegTool ocx;
        /// <summary>
        /// The GUID string given to the base constructor must match the ClsidAttribute value, since
        /// AxHost uses it to create the control instance.
        /// </summary>
        public AxRegTool() : 
                base("e421f527-cea6-11d3-b0c4-0050043a2f5b") {
        }
        /// <summary>
        /// Hidden from designer serialization, so generated form code never sets Hive while ocx may
        /// still be null and the setter would throw; Browsable false also keeps it out of the
        /// property grid.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(13)]
        [System.ComponentModel.BrowsableAttribute(false)]
        public virtual string Hive {
            // Write-only: there is no getter, so the value set here cannot be read back through
            // this wrapper.
            set {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Hive", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
                }
                this.ocx.Hive = value;
            }
        }
        /// <summary>
        /// Read-only and hidden from serialization, but unlike Hive it is not marked non-browsable.
        /// </summary>
        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        public virtual string FavoritesFolder {
            get {
                if ((this.ocx == null)) {
                    throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("FavoritesFolder", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
                }
                return this.ocx.FavoritesFolder;
            }
        }
        /// <summary>
        /// The encode flag is forwarded as given and the wrapper gives its values no meaning; the
        /// encode and decode flags of SetStringValue and GetStringValue are handled the same way.
        /// </summary>
        public virtual string CollateSubKeyValues(string subkey, string valueMask, short encode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CollateSubKeyValues", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CollateSubKeyValues(subkey, valueMask, encode);
        }
        /// <summary>
        /// This and every other short result come straight from the control; the wrapper neither
        /// checks nor converts them.
        /// </summary>
        public virtual short ProfileIsUnlocked(string message) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("ProfileIsUnlocked", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.ProfileIsUnlocked(message);
        }
        public virtual short KeyExists(string keyname) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("KeyExists", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.KeyExists(keyname);
        }
        /// <summary>
        /// DeleteValue, DeleteKey and CreateKey return nothing, so the wrapper itself reports no
        /// outcome for them.
        /// </summary>
        public virtual void DeleteValue(string subkey, string valueName) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DeleteValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DeleteValue(subkey, valueName);
        }
        public virtual short SetStringValue(string subkey, string valueName, string value, short encode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetStringValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetStringValue(subkey, valueName, value, encode);
        }
        public virtual string GetStringValue(string subkey, string valueName, short decode) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetStringValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetStringValue(subkey, valueName, decode);
        }
        public virtual short SetNumericValue(string subkey, string valueName, int value) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("SetNumericValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.SetNumericValue(subkey, valueName, value);
        }
        public virtual int GetNumericValue(string subkey, string valueName) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetNumericValue", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.GetNumericValue(subkey, valueName);
        }
        public virtual short CopyTreeToCurrentUser(string subkey) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CopyTreeToCurrentUser", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CopyTreeToCurrentUser(subkey);
        }
        /// <summary>
        /// Takes no key, and the wrapper keeps no state tying it to an earlier CacheTree call, so
        /// any pairing between the two is left to the control.
        /// </summary>
        public virtual short CommitCachedTree() {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CommitCachedTree", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CommitCachedTree();
        }
        public virtual short CacheTree(string keyname) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CacheTree", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            return this.ocx.CacheTree(keyname);
        }
        public virtual void DeleteKey(string keyname) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("DeleteKey", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.DeleteKey(keyname);
        }
        public virtual void CreateKey(string keyname) {
            if ((this.ocx == null)) {
                throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("CreateKey", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
            }
            this.ocx.CreateKey(keyname);
        }
        /// <summary>
        /// Runs when the control's window is created; any cast or retrieval failure is swallowed,
        /// leaving ocx null so every other member throws InvalidActiveXStateException instead of
        /// reaching the control.
        /// </summary>
        protected override void AttachInterfaces() {
            try {
                // GetOcx returns the object AxHost created from the class ID passed to the
                // constructor.
                this.ocx = ((REGTOOLATLLib.IRegTool)(this.GetOcx()));
            }
            catch (System.Exception) {
            }
        }
    }
}
