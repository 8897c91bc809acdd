/*
 * Writes an update manifest to the path given as the first argument, holding the version from the
 * second argument and one file element per FileList path, then prints the saved values back.
 */
using System;
using UpdateUtils;

namespace Example
{
    class Program
    {
        static void Main(string[] args)
        {
            string file = args[0];
            FileList fileList = new FileList();
            // Copies the enumerated paths into an array sized from Count, because SetNodeValue
            // takes a string array.
            string[] paths = new string[fileList.Count];
            int i = 0;
            foreach (string path in fileList)
                paths[i++] = path;

            XMLUtils.createXML(file, "<update><version/><files/></update>");
            XMLUtils.SetNodeValue(file, "version", new string[] { args[1] });
            // Adds exactly Count empty file elements so that the following SetNodeValue call finds
            // one node per path.
            XMLUtils.AddNodes(file, "files", "<file/>", fileList.Count);
            XMLUtils.SetNodeValue(file, "file", paths);

            Console.WriteLine(XMLUtils.GetNodeValue(file, "/update/version")[0]);
            foreach (string entry in XMLUtils.GetNodeValue(file, "/update/files/file"))
                Console.WriteLine(entry);
        }
    }
}
