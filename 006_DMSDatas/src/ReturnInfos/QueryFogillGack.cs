/*
 * Holds one source channel's settings: a demo mode and a demo window, fog and ill switches with
 * their strengths, and an auto switch. Every value is an int at 0 until set, since no constructor
 * fills them.
 */
namespace DMS_Datas.ReturnInfos {
    public class QueryFogillGack {
        public QueryFogillGack() {
        }

        public int nSrc_Ch {
            get;
            set;
        }

        public int nDemomode {
            get;
            set;
        }

        public int nFogSwitch {
            get;
            set;
        }

        public int nIllSwitch {
            get;
            set;
        }

        public int nFogstrength {
            get;
            set;
        }

        public int nIllstrength {
            get;
            set;
        }

        public int nAutoSwitch {
            get;
            set;
        }

        public int nDemowin {
            get;
            set;
        }
    }
}
