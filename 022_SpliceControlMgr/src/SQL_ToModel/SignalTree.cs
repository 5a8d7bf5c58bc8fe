/*
 * Flattens a tree of signal view models into a list of SignalInput records, and maps a single
 * record back to a view model. Both GetModelSignal variants cast an untyped argument to a
 * view-model collection and walk it depth-first, adding each node before its descendants, so a
 * parent precedes its children in the result. The _Com walk descends only below level-1 nodes,
 * while the plain walk descends into every node with children.
 */
using DMS.Models;
using DMS.Splice;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace SpliceControlMgr.SQL_ToModel
{
    public class SignalTree
    {
        public static List<SignalInput> GetModelSignal(object data)
        {
            // The cast throws InvalidCastException if data is any other type; a null data passes
            // the cast, and the foreach in the walk then throws.
            ObservableCollection<BaseSignalViewModel> ctList = (ObservableCollection<BaseSignalViewModel>)data;
            List<SignalInput> sigList = new List<SignalInput>();
            AddSignalToList(sigList,ctList);
            return sigList;
        }
        
        public static List<SignalInput> GetModelSignal_Com(object data)
        {
            ObservableCollection<BaseSignalViewModel> ctList = (ObservableCollection<BaseSignalViewModel>)data;
            List<SignalInput> sigList = new List<SignalInput>();
            AddSignalToList_Com(sigList, ctList);
            return sigList;
        }

        public static SignalInput ToModel(BaseSignalViewModel swvm)
        {
            // Copies one node only, without its children, and sets isExpanded to true whatever the
            // view model's expansion state is.
            SignalInput model = new SignalInput()
            {
                uuid = swvm.UUID,
                name = swvm.Name,
                parentUUID = swvm.ParentUUID,
                type = swvm.Type,
                level = swvm.Level,
                id = swvm.Index,
                top = swvm.Size.AlongY,
                left = swvm.Size.AlongX,
                width = swvm.Size.Width,
                height = swvm.Size.Height,
                contrast = swvm.Video.Contrast,
                brightness = swvm.Video.Brightness,
                freq = swvm.Video.Freq,
                phase = swvm.Video.Phase,
                colorMode = swvm.Video.ColorMode,
                treeIndex = swvm.TreeIndex,
                parentIndex = swvm.ParentIndex,
                remarkname = swvm.RemakName,
                fogIll = swvm.FogIll,
                isExpanded = true,
                Belong = swvm.Belong,
                SubValid = swvm.SubValid,
                ColorString = swvm.ColorString
            };
            return model;
        }


        /// <summary>
        /// Builds a single node and does not restore the tree shape, since Children is never filled
        /// here.
        /// </summary>
        public static BaseSignalViewModel ToVeiwModel(SignalInput model)
        {
            BaseSignalViewModel swvm = new BaseSignalViewModel();

            swvm.UUID = model.uuid;
            swvm.Name = model.name;
            swvm.ParentUUID = model.parentUUID;
            swvm.Type = model.type;
            swvm.Level = model.level;
            swvm.Index = model.id;
            // Explicit int casts narrow the stored geometry back into the view model's integer
            // size fields.
            swvm.Size.AlongY = (int)model.top;
            swvm.Size.AlongX = (int)model.left;
            swvm.Size.Width = (int)model.width;
            swvm.Size.Height = (int)model.height;
            swvm.Video.Contrast = model.contrast;
            swvm.Video.Brightness = model.brightness;
            swvm.Video.Freq = model.freq;
            swvm.Video.Phase =  model.phase;
            swvm.Video.ColorMode = model.colorMode;
            swvm.TreeIndex = model.treeIndex;
            swvm.ParentIndex = model.parentIndex;
            swvm.RemakName = model.remarkname;
            swvm.FogIll = model.fogIll;
            swvm.IsExpanded = true;
            swvm.Belong = model.Belong;
            swvm.SubValid = model.SubValid;
            swvm.ColorString = model.ColorString;
            return swvm;
        }

        public static void AddSignalToList(List<SignalInput> temp,ObservableCollection<BaseSignalViewModel> signalVMList)
        {
            // Pre-order traversal: for a root A with child B and grandchild C, temp receives A,
            // then B, then C.
            foreach(BaseSignalViewModel swvm in signalVMList)
            {
                temp.Add(ToModel(swvm));
                if (swvm.Children.Count > 0)
                {
                    AddSignalToList(temp, swvm.Children);
                }
            }
        }

        public static void AddSignalToList_Com(List<SignalInput> temp, ObservableCollection<BaseSignalViewModel> signalVMList)
        {
            foreach (BaseSignalViewModel swvm in signalVMList)
            {
                temp.Add(ToModel(swvm));
                // Only level-1 nodes expand. For a level-1 root A with a level-2 child B that has
                // a child C, the result is A, B; C is skipped because B is not level 1.
                if (swvm.Children.Count > 0 && swvm.Level==1)
                {
                    AddSignalToList_Com(temp, swvm.Children);
                }
            }
        }
    }
}
