/*
 * Saves a list of strings to a text file one per line and reads such a file back into a list. Both
 * methods report failure through their return value rather than exceptions.
 */
using System.Collections.Generic;
using System.IO;

namespace PELRIMEX.Tools
{
    public class StringListIO
    {
        public static int Save(List<string> lst,string filename)
        {
            StreamWriter wr = null;
            try
            {
                wr = new StreamWriter(filename);
                foreach (string s in lst)
                {
                    wr.WriteLine(s);
                }
                wr.Close();
                return 0;
            }
            catch
            {
                // wr is still null when the StreamWriter constructor itself failed. The inner
                // catch absorbs the resulting exception so the method still returns -1.
                try
                {
                    wr.Close();
                }
                catch
                {

                }
                return -1;
            }
        }

        public static List<string> Read(string filename)
        {
            List<string> lst = new List<string>();
            StreamReader sr = null;
            try
            {
                sr = new StreamReader(filename);
                // A file that fails to open, or fails partway through, yields the lines collected
                // so far, possibly an empty list.
                while (!sr.EndOfStream)
                {
                    lst.Add(sr.ReadLine());
                }
                sr.Close();
            }
            catch
            {
                try
                {
                    sr.Close();
                }
                catch
                {
                
                }
            }
            return lst;
        }



    }
}
