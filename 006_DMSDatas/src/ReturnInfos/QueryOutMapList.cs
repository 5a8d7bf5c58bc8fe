/*
 * Joins an array of output card types, each a board id with a card type, to a list of per-wall
 * output maps whose dictionaries map int keys to int values. Constructors store the given array,
 * list and dictionary by reference, and the default constructors leave them null.
 */
using System.Collections.Generic;

namespace DMS_Datas.ReturnInfos {
    public class QueryOutMapList {
        public QueryOutMapList() {
        }

        public QueryOutMapList(QueryOutCardType[] typelist, List<WallOutMap> outlist) {
            this.CardTypeList = typelist;
            this.OutMapList = outlist;
        }

        public QueryOutCardType[] CardTypeList {
            get;
            set;
        }

        public List<WallOutMap> OutMapList {
            get;
            set;
        }
    }

    public class WallOutMap {
        public WallOutMap() {
        }

        /// <summary>
        /// Each wall keeps its own dictionary, so a key appears at most once per wall.
        /// </summary>
        public WallOutMap(int id, Dictionary<int, int> map) {
            this.Wall_Id = id;
            this.Out_Map = map;
        }

        public int Wall_Id {
            get;
            set;
        }

        public Dictionary<int, int> Out_Map {
            get;
            set;
        }
    }

    public class QueryOutCardType {
        public QueryOutCardType() {
        }

        public QueryOutCardType(int Board_id, int TypeCard) {
            this.nBoard_id = Board_id;
            this.nTypeCard = TypeCard;
        }

        public int nBoard_id {
            get;
            set;
        }

        public int nTypeCard {
            get;
            set;
        }
    }
}
