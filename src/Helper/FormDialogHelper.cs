/*
 * Builds and shows the standard save, open and folder dialogs with preset titles, filters and
 * starting locations. Each method shows its dialog modally and returns the dialog object on OK, so
 * the caller reads the chosen path from it, or returns null for any other result.
 */
using EvroTec.Util.Global;
using System;
using System.Windows.Forms;

namespace EvroTec.Util.Winform.Helper
{
    public class FormDialogHelper
    {
        /// <summary>
        /// 保存文件对话框 文件命名规则: (软件名 + 前缀 + yyyyMMddHHmmss + 扩展名)
        /// </summary>
        public static SaveFileDialog SaveFileDialogCustom(string fileNamePrefix, string fileNameExtension, bool addSoftwareName = true, bool addDateOnFileName = true, string title = "保存文件...")
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.Title = title;

            //设置文件类型 
            saveFileDialog.Filter = $"Files (*{fileNameExtension})|*{fileNameExtension}|All files (*.*)|*.*";

            //保存对话框是否记忆上次打开的目录 
            saveFileDialog.RestoreDirectory = true;

            saveFileDialog.FileName = fileNamePrefix;

            if (addSoftwareName)
            {
                // With both flags on, the name becomes SoftwareName + prefix + yyyyMMddHHmmss
                // timestamp + extension. The extension should include its dot: ".xlsx" gives the
                // filter *.xlsx and a name ending in .xlsx.
                saveFileDialog.FileName = EvroTecGlobalConfig.SoftwareConfig.SoftwareName + saveFileDialog.FileName;
            }

            if (addDateOnFileName)
            {
                saveFileDialog.FileName += DateTime.Now.ToString("yyyyMMddHHmmss");
            }

            saveFileDialog.FileName += fileNameExtension;

            if (saveFileDialog.ShowDialog() != DialogResult.OK)
                return null;

            return saveFileDialog;
        }

        public static OpenFileDialog OpenFileDialogCustom(string initialDirectory, string filter, string title = "选择文件")
        {
            if (string.IsNullOrEmpty(initialDirectory))
            {
                // A null or empty directory falls back to the user's desktop.
                initialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            }

            if (!string.IsNullOrEmpty(filter))
            {
                // The separator joins the caller's filter to the All files entry, so
                // "Images|*.png" becomes "Images|*.png|All files (*.*)|*.*"; an empty filter
                // leaves only All files.
                filter += "|";
            }

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Title = title;
            openFileDialog.InitialDirectory = initialDirectory;
            openFileDialog.Filter = $"{filter}All files (*.*)|*.*";
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() != DialogResult.OK)
                return null;
            return openFileDialog;
        }
        public static FolderBrowserDialog FolderBrowserDialogCustom(string initialDirectory)
        {
            FolderBrowserDialog fBD = new FolderBrowserDialog();
            // A null or empty path leaves the dialog's own default starting folder.
            if (!string.IsNullOrEmpty(initialDirectory))
            {
                fBD.SelectedPath = initialDirectory;
            }
            if (fBD.ShowDialog() != DialogResult.OK)
                return null;
            return fBD;
        }
    }
}
