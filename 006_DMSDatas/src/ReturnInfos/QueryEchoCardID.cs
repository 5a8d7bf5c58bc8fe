namespace DMS_Datas.ReturnInfos {
    /// <summary>
    /// Holds the card pelrimex a device reported; the list starts empty, so an empty list means none
    /// were reported, and the setter may replace it with null.
    /// </summary>
    public class QueryEchoCardID {
        private System.Collections.Generic.List<int> listid = new System.Collections.Generic.List<int>();

        public System.Collections.Generic.List<int> ListID {
            get => this.listid;
            set => this.listid = value;
        }
    }
}
