/*
 * Packs a model file and a serialized preview image into a zip package and reads such packages
 * back, using one shared scratch folder under the system temp path. Each entry point first clears
 * that folder with FactoryFrm.gRoboxFram.DelectDir, fills it by unzipping or copying, then reads
 * or zips its contents. The folder is cleared again afterwards in every case except the .dmt
 * lookup. The .dmtinfo file holds two objects written in order, an Image and then a path string,
 * so reading must deserialize them in that same order. Read results become a UCDmtcoFile control
 * tied to the explorer form given to the constructor.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using ICSharpCode.SharpZipLib.Zip;

namespace ER_Factory.Zip
{
    public class ZipOperation
    {
        /// <summary>Where .dmtco packages are unpacked (a fixed C:\DorriVan\Temp exists on Windows only).</summary>
        public static readonly string TempFolder = Path.Combine(Path.GetTempPath(), "DorriVan", "Temp");
        /// <summary>
        /// Passed to each UCDmtcoFile built by ReadDmtInfoFromFolder; it stays null when the
        /// parameterless constructor is used.
        /// </summary>
        private DmtfileExploreFrm _dmtfileExploreFrm=null;
        public ZipOperation(DmtfileExploreFrm frm)
        {
            _dmtfileExploreFrm = frm;
        }
        public ZipOperation()
        {

        }


        /// <summary>
        /// 解压Dmtco文件，并读取其中的配置信息
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public UIControl.UCDmtcoFile UnZipDmpcoAndReadInfoFile(string filename)
        {
            // Clearing first keeps files left from an earlier package out of the .dmtinfo search.
            FactoryFrm.gRoboxFram.DelectDir(TempFolder);
            string[] args = new string[2] { filename, TempFolder };
            new UnZipFloClass().unZipFile(args[0], args[1]);
            // The thumbnail is built and the source image disposed before the next line deletes
            // the folder, so the result does not depend on the extracted files.
            UIControl.UCDmtcoFile ucDmtcoFile = ReadDmtInfoFromFolder(TempFolder);
            FactoryFrm.gRoboxFram.DelectDir(TempFolder);
            return ucDmtcoFile;
        }
        public UIControl.UCDmtcoFile ReadDmtInfoFromFolder(string folder)
        {
            // Searches all subfolders, uses only the first .dmtinfo returned, and gives null when
            // there is none.
            string[] files1 = Directory.GetFiles(folder, "*.dmtinfo", SearchOption.AllDirectories);
            if (files1.Length > 0)
            {
                string filename = files1[0];
                UIControl.UCDmtcoFile file = new UIControl.UCDmtcoFile(_dmtfileExploreFrm);
                Image image;
                string filePath;
                using (FileStream fStream = new FileStream(filename, FileMode.Open))
                {
                    BinaryFormatter binFormat = new BinaryFormatter();
                    binFormat.Binder = new PreviewImageBinder();
                    // The read order must match ZipDmtco, image first and then the path; the
                    // binder throws SerializationException for any image type name other than
                    // Bitmap or Metafile.
                    image = (Image)binFormat.Deserialize(fStream);
                    filePath = (string)binFormat.Deserialize(fStream);
                }
                file.Info = new UIControl.DMT()
                {
                    FileName = filePath,
                    Pic = image.GetThumbnailImage(184, 184, new Image.GetThumbnailImageAbort(ThumbnailCallback), IntPtr.Zero)
                };
                image.Dispose();
                return file;
            }
            else
                return null;
        }
        /// <summary>
        /// 解压文件，并读取.dmt文件路径
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public string UnZipDmpcoAndGetDmtFile(string filename)
        {
            FactoryFrm.gRoboxFram.DelectDir(TempFolder);
            string[] args = new string[2] { filename, TempFolder };
            new UnZipFloClass().unZipFile(args[0], args[1]);
            // Returns the full path of the first file named exactly ER.dmt in any subfolder, or an
            // empty string if there is none. The folder is not cleared here, because the returned
            // path points into it.
            string[] files1 = Directory.GetFiles(args[1], "*.dmt", SearchOption.AllDirectories);
            foreach (string file in files1)
            {
                string subfile = Path.GetFileName(file);
                if (subfile == "ER.dmt")
                {
                    return file;
                }
            }
            return "";
        }
        /// <summary>
        /// Packs a model (any STL file, kept as ER.dmt) and its preview into the .dmtco package
        /// dmtcoFile; its .dmtinfo holds the preview and the package's path.
        /// </summary>
        public void ZipDmtco(string dmtcoFile, string modelFile, Image preview)
        {
            FactoryFrm.gRoboxFram.DelectDir(TempFolder);
            Directory.CreateDirectory(TempFolder);
            // Whatever the source file is called, it is stored under the fixed name ER.dmt, which
            // UnZipDmpcoAndGetDmtFile looks for.
            File.Copy(modelFile, Path.Combine(TempFolder, "ER.dmt"));
            // The info file is named after the package: for example, a dmtcoFile of Part.dmtco
            // gives Part.dmtinfo. The path it stores is dmtcoFile exactly as passed.
            using (FileStream fStream = new FileStream(Path.Combine(TempFolder, Path.GetFileNameWithoutExtension(dmtcoFile) + ".dmtinfo"), FileMode.Create))
            {
                BinaryFormatter binFormat = new BinaryFormatter();
                binFormat.Serialize(fStream, preview);
                binFormat.Serialize(fStream, dmtcoFile);
            }
            // Zips only the top level of TempFolder (recurse is false) and uses no file filter.
            new FastZip().CreateZip(dmtcoFile, TempFolder, false, null);
            FactoryFrm.gRoboxFram.DelectDir(TempFolder);
        }

        private static bool ThumbnailCallback()
        {
            return false;
        }

        /// <summary>
        /// 只允许反序列化预览图片类型
        /// </summary>
        private sealed class PreviewImageBinder : SerializationBinder
        {
            /// <summary>
            /// Only the type name is compared; the assembly name is ignored.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(Bitmap).FullName)
                    return typeof(Bitmap);
                if (typeName == typeof(Metafile).FullName)
                    return typeof(Metafile);
                throw new SerializationException("Unexpected type in preview file: " + typeName);
            }
        }
    }
}
