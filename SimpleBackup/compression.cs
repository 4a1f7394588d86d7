/*
 * Declares an internal type whose single method has an empty body.
 */
using CoreUtilities;

namespace SimpleBackup {
    internal class compression {
        public void CompressThisFolder() {
        }
    }
}
