/*
 * Routes BGPic and RollText requests to SpliceControlIO by their exact Mode value: saving or
 * deleting one picture, saving or deleting one rolling text, and deleting all rolling text. DataRW
 * calls it from its worker thread for the BGSpliceWall module group, after the request has left
 * the queue.
 */
using DMS.Module;
using PELRIMEX.IO;
using DMS.Models;
using System.Windows;

namespace DMS.DatabaseRW
{
    public class BGSpliceWallDataRW : Colleague
    {
        public void BGSpliceWallDataRW_Handle(DataPump TheData)
        {
            // Mode is compared whole, not masked, so a value without a case falls to default and
            // has no effect.
            int code = TheData.Mode;
            switch (code)
            {
                case (int)BGWall.SAVEBGPIC:
                    {
                        // The cast throws InvalidCastException if Data holds another type. A null
                        // Data casts to null and ends the call with nothing written.
                        BGPic bgpic = (BGPic)TheData.Data;
                        if (bgpic == null)
                        {
                            return;
                        }
                        SpliceControlIO.SaveBGPic(bgpic);
                        break;
                    }
                case (int)BGWall.DELETEBGPIC:
                    {
                        BGPic bgpic = (BGPic)TheData.Data;
                        if (bgpic == null)
                        {
                            return;
                        }
                        SpliceControlIO.DeleteBGPic(bgpic);
                        break;
                    }
                case (int)BGWall.DELETEROLLTEXT:
                    {
                        RollText rolltext = (RollText)TheData.Data;
                        if (rolltext == null)
                            return;
                        SpliceControlIO.DeleteRollText(rolltext);
                    }
                    break;
                case (int)BGWall.DELETEALLROLLTEXT:
                    {
                        // Data is ignored here, so the request only needs its Mode.
                        SpliceControlIO.DeleteAllRollText();
                        break;
                    }

                case (int)BGWall.SAVEROLLTEXT:
                    {
                        RollText rolltext = (RollText)TheData.Data;
                        if (rolltext == null)
                            return;
                        SpliceControlIO.SaveRollText(rolltext);
                    }
                    break;

                default:
                    break;
            }
        }
    }
}
