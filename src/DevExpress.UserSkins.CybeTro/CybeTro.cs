/*
 * Exposes a fixed two-entry string array through a read-only property.
 */
namespace DevExpress.UserSkins {
    public class CybeTro {
		public CybeTro() {
		}
        public string[] SkinInfo1 {
            get {
                // Each read builds a new array, so a caller's edits never reach later reads.
                string[] skinInfo = new string[2];
                skinInfo[0] = "Silver";
                skinInfo[1] = "silver.";
                return skinInfo;
            }
        }
    }
}
