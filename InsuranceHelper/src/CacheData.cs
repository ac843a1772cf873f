/*
 * Keeps a per-user cache of Database.CacheInfo records in a text file under the local application
 * data folder. Add appends each record as JSON followed by a comma. Read wraps the file in
 * brackets and parses it back into a dictionary keyed by ID. Save rewrites the whole file by
 * deleting it and calling Add for each entry.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.IO;

namespace InsuranceHelper
{
    public class CacheData
    {
        public int Count { get; set; }
        string path = "";
        public CacheData(string user)
        {


            this.path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData) + @"\Insurance\Data\" + user + @"\";
            System.IO.Directory.CreateDirectory(this.path);
            path += "data.txt";
        }
        public void Add(Database.CacheInfo info)
        {
            System.IO.FileInfo fi = new System.IO.FileInfo(path);
            if (!fi.Exists)
            {
                System.IO.FileStream s = System.IO.File.Create(path);
                s.Close();
                fi = new System.IO.FileInfo(path);
            }
            using (FileStream fsWrite = fi.OpenWrite())
            {
                StreamWriter sw = new StreamWriter(fsWrite);
                // OpenWrite starts at offset 0 without truncating the file, so this seek to the
                // end is what makes each call append instead of overwriting earlier records.
                sw.BaseStream.Seek(0, SeekOrigin.End);
                sw.Write(JsonConvert.SerializeObject(info) + ",");
                sw.Flush();
                sw.Close();
            }
        }
        /// <summary>
        /// 读取所有数据
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.Dictionary<string, Database.CacheInfo> Read()
        {
            var list = new System.Collections.Generic.Dictionary<string, Database.CacheInfo>();

            if (System.IO.File.Exists(path))
            {
                var content = System.IO.File.ReadAllText(path);
                // The file holds '{...},{...},'. Trimming the trailing commas and adding brackets
                // yields a JSON array, and an empty file becomes '[]', which gives an empty
                // dictionary.
                var array_content = "[" + content.TrimEnd(',') + "]";
                JArray jary = JArray.Parse(array_content);
                if (jary != null)
                {
                    int l = jary.Count;
                    for (int i = 0; i < l; i++)
                    {
                        // An element that fails to deserialize, or whose ID is already in the
                        // dictionary, is skipped by the empty catch, so the first record with a
                        // given ID wins.
                        try
                        {
                            Database.CacheInfo ci = (Database.CacheInfo)JsonConvert.DeserializeObject(jary[i].ToString(), typeof(Database.CacheInfo));
                            ci.Checked = false;
                            if (ci != null)
                                list.Add(ci.ID, ci);
                        }
                        catch { }
                    }
                }
            }
            return list;
        }
        public void Save(System.Collections.Generic.Dictionary<string, Database.CacheInfo> list)
        {
            // With an empty dictionary the file is deleted and not recreated, so CheckData returns
            // false afterwards.
            if (System.IO.File.Exists(path))
            {
                System.IO.File.Delete(path);
            }
            foreach (var item in list)
            {
                Add(item.Value);
            }
        }
        public bool CheckData()
        {
            if (System.IO.File.Exists(path))
            {
                return true;
            }
            return false;
        }
    }
}
