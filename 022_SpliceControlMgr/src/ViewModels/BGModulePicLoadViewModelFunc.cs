/*
 * Keeps a list of local background pictures and the single-selection rule over it. LoadLocalPic
 * rebuilds the list from the stored picture list and keeps only entries whose file exists on disk.
 * AddLocalPic and DeleteLocalPic change the list, send the picture model to the SPLICEPANEMENU
 * colleague through MyMedia, and then select the last item again. The tool helpers count the
 * selected pictures and work out how many blockGruopSize chunks their 3-byte-per-pixel data needs.
 * GetImgBuf and FormatImgData turn an image file into packed BGR bytes by taking out the alpha
 * byte of each Bgra32 pixel.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using DMS_Datas.Protocols;
using SpliceControlMgr.NET;
using System.Windows.Media.Imaging;
using DMS.Models;
using PELRIMEX.IO;
using DMS.Module;

namespace SpliceControlMgr.ViewModels
{
    public class BGModulePicLoadViewModelFunc : BGModulePicLoadViewModelProperty
    {
        #region I/O

        /// <summary>
        /// 图片全部加载
        /// </summary>
        public void LoadLocalPic()
        {
            // Clearing first lets repeated calls rebuild the list instead of adding to it; a null
            // stored list leaves it empty.
            LocalPicList.Clear();

            List<BGPic> lsFile = SpliceControlIO.LoadBGPicList();
            if (lsFile == null) { return; }
            if (lsFile.Count > 0)
            {
                foreach (BGPic file in lsFile)
                {
                    // Entries whose file is gone from disk are skipped, so the view lists only
                    // pictures that can still be opened.
                    if (File.Exists(file.name))
                    {
                        LocalPicList.Add(BGPicViewModel.FromModel(file));
                    }
                }
            }
        }

        /// <summary>
        /// 添加本地图片
        /// </summary>
        public void AddLocalPic(string fileName)
        {
            // The image is decoded here only to read its pixel width and height for HSize and
            // VSize.
            BitmapImage mCurrentImage = new BitmapImage(new Uri(fileName,UriKind.RelativeOrAbsolute));
            
            if (mCurrentImage != null)
            {
                 BGPicViewModel newPic = new BGPicViewModel();

                 newPic.FullName = fileName;
                 newPic.HSize = mCurrentImage.PixelWidth;
                 newPic.VSize = mCurrentImage.PixelHeight;

                 // NewPath holds the thumbnail path, or the original file when no thumbnail could
                 // be made.
                 string _strNewPath = this.EngenderSmallImage(fileName);
                 newPic.NewPath = _strNewPath;

                 LocalPicList.Add(newPic);
                 // The pane menu gets the model form of the picture that was just added locally.
                 MyMedia.TargetColleagueReceive((int)ColleagueMode.SPLICEPANEMENU, (int)ModuleMsg.BGVIEW_ADDPIC, newPic.ToModel());
                 // The new picture is the last item, so it becomes the only selected one.
                 SelectOneLocalPicture();
             }
        }
        #endregion

        #region 添加删除图片

        /// <summary>
        /// 生成小图
        /// </summary>
        private string EngenderSmallImage(string strPath)
        {
            BuildSmallImage _builder = new BuildSmallImage();

            // The same suffix is used to look up an existing thumbnail and to name a new one, so
            // the two calls stay in step.
            string _strThumbnailNameSuffix = "_ss";
            string _strNewPath = string.Empty;
            string _strThumbnailName = _builder.IsValidFileDefaultThumbnail_CompressPath(strPath, _strThumbnailNameSuffix, _builder.PicCompressPath);
            // An empty result means no existing thumbnail was found, so one is generated under
            // PicCompressPath.
            if (_strThumbnailName == string.Empty)
            {
                _strNewPath = _builder.EngenderSmallImage_CompressPath(strPath, 1280, _strThumbnailNameSuffix, _builder.PicCompressPath);
            }
            else
            {
                _strNewPath = _strThumbnailName;
            }

            // A blank result falls back to the source file, so callers still get a path they can
            // show.
            if (_strNewPath.Trim() == string.Empty)
            {
                _strNewPath = strPath;
            }

            return _strNewPath;
        }

        /// <summary>
        /// 设置同时只能有一个为选中状态
        /// </summary>
        public void SelectOneLocalPicture()
        {
            // All selections are cleared first, then the last item is selected; an empty list ends
            // with nothing selected.
            foreach (BGPicViewModel Pic in LocalPicList)
            {
                if (Pic.IsSelected)
                {
                    Pic.IsSelected = false;
                }
            }

            if(LocalPicList.Count >0)
            {
                LocalPicList[LocalPicList.Count - 1].IsSelected = true;
            }
        }

        /// <summary>
        /// 删除本地多余的图片 从素材中删除
        /// </summary>
        public void DeleteLocalPic()
        {
            BGPicViewModel Pic = null;
            // Scanning backwards removes the selected picture nearest the end; the break stops the
            // loop right after Remove, so the shifted indices are never read.
            for (int i = LocalPicList.Count - 1; i > -1; i--)
            {
                Pic = LocalPicList[i];
                if (Pic.IsSelected)
                {
                    LocalPicList.Remove(Pic);

                    MyMedia.TargetColleagueReceive((int)ColleagueMode.SPLICEPANEMENU, (int)ModuleMsg.BGVIEW_DELPIC, Pic.ToModel());
                    break;
                }
            }

            // After the removal the new last item is selected, so the list keeps one selection
            // while it has items.
            SelectOneLocalPicture();
        }
        #endregion

        #region 工具

        /// <summary>
        /// Resets the shared export progress fields before a new transfer starts, with zero
        /// pictures finished and zero total.
        /// </summary>
        protected void InitExportProgressStatus()
        {
            //初始化进度条结构体数据
            ExportProgressStatus.isProgressing = true;

            ExportProgressStatus.iUploadPictureFinish = 0;

            ExportProgressStatus.iTotalPicture = 0;

            ExportProgressStatus.progressBreak = false;

            ExportProgressStatus.IsSendDataOK = false;

            ExportProgressStatus.IsStartSendBGData = true;

            ExportProgressStatus.UploadRollPictureType = 1;

            ExportProgressStatus.DataHasBeenUploaded = 0;
        }

        /// <summary>
        /// 统计选中的图片
        /// </summary>
        public int GetTotalSelectedLocalPic()
        {
            int iCount = 0;
            foreach (BGPicViewModel LocalPic in LocalPicList)
            {
                if (LocalPic.IsSelected)
                {
                    iCount++;
                }
            }
            return iCount;
        }

        /// <summary>
        /// 统计选中的图片所需要分组后的总次数
        /// </summary>
        protected Int32 SelectedGroupCount()
        {
            Int32 iCount = 0;
            BGPicViewModel LocalPic = null;

            for (int i = 0; i < LocalPicList.Count; i++)
            {
                LocalPic = LocalPicList[i];
                if (LocalPic.IsSelected)
                {
                    GetImgBuf(LocalPic.FullName);

                    // Ceiling division of the picture's 3-byte-per-pixel size by blockGruopSize:
                    // 1920×1080×3 = 6,220,800 gives 1 chunk, and 3840×2160×3 = 24,883,200 gives 3
                    // with a remainder, so 4.
                    var value = LocalPic.HSize * LocalPic.VSize * 3 % blockGruopSize == 0 ? LocalPic.HSize * LocalPic.VSize * 3 / blockGruopSize : LocalPic.HSize * LocalPic.VSize * 3 / blockGruopSize + 1;
                    iCount += value;
                }
            }
            return iCount;
        }

        /// <summary>
        /// 图片数据初始化
        /// </summary>
        protected byte[] GetImgBuf(string filename)
        {
            BitmapImage bitmapImage = new BitmapImage();
            try
            {
                // With OnLoad caching, EndInit reads the whole file into memory. Any failure in
                // this block returns null.
                bitmapImage.BeginInit();
                bitmapImage.CacheOption = BitmapCacheOption.OnLoad;//加载图片到内存中
                bitmapImage.UriSource = new Uri(filename, UriKind.Absolute);
                bitmapImage.EndInit();

                // Four bytes per pixel match the Bgra32 format below, and the stride passed to
                // CopyPixels is width × 4.
                byte[] pColorBuf = new byte[bitmapImage.PixelWidth * bitmapImage.PixelHeight * 4];

                // Converting to Bgra32 gives a fixed B, G, R, A byte order whatever the source
                // format is.
                WriteableBitmap wBitmap = new WriteableBitmap(new FormatConvertedBitmap(bitmapImage, System.Windows.Media.PixelFormats.Bgra32, null, 0));
                wBitmap.CopyPixels(pColorBuf, bitmapImage.PixelWidth * 4, 0);

                return FormatImgData(pColorBuf);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 图片格式处理
        /// </summary>
        protected byte[] FormatImgData(byte[] data)
        {
            // Compacts the array in place by dropping every fourth byte (index 3, 7, …), which is
            // alpha in Bgra32; k counts the bytes dropped so far and shifts later bytes left by
            // that much. Eight bytes B0 G0 R0 A0 B1 G1 R1 A1 become B0 G0 R0 B1 G1 R1.
            int k = 0;
            int s = data.Length;
            int iDataLen = data.Length;

            for (int i = 0; i < s; i++)
            {
                if ((i + 1) % 4 == 0)
                {
                    k++;
                    iDataLen--;
                }
                else
                {
                    data[i - k] = data[i];
                }
            }
            // Only the first iDataLen bytes are valid after compaction, so they are copied into an
            // array of exactly that size.
            byte[] retData = new byte[iDataLen];
            for (int i = 0; i < iDataLen; i++)
            {
                retData[i] = data[i];
            }
            return retData;
        }
        #endregion
    }
}
