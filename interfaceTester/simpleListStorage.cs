/*
 * A serializable pair of strings; the backup version listing stores each copy's full path in sTag
 * and its timestamp text in sItem.
 */
using System;

namespace interfaceTester {
    [Serializable]
    public class simpleListStorage {
        private string mTag;
        private string mItem;

        public simpleListStorage() {
        }

        public string sTag {
            get => mTag;
            set => mTag = value;
        }

        public string sItem {
            get => mItem;
            set => mItem = value;
        }
    }
}
