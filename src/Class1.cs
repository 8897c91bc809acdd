/*
 * Holds a fixed list of relative file paths that callers can enumerate and count, plus static
 * helpers that read, overwrite and create XML files on disk. GetNodeValue reads values through an
 * XPath query. SetNodeValue and AddNodes load a file, change the matching elements in memory and
 * save the result back to the same path. createXML writes a new file from an XML string. The
 * helpers share no state, and each call reopens its file.
 */
using System;
using System.Xml;
using System.Xml.XPath;
using System.Collections;
using System.IO;

namespace UpdateUtils
{
    public class FileList : IEnumerable
    {
        /// <summary>
        /// Because the list is public, callers can add or remove paths after construction, and
        /// Count and enumeration follow those changes.
        /// </summary>
        public ArrayList files; //public: manual local update

        public FileList()
        {
            files = new ArrayList();
            files.Add(@"\Test1.exe");
            files.Add(@"\Update\version.xml");
            files.Add(@"\Documentation\Old\Readme.txt");
            files.Add(@"\Readme.rtf");
            files.Add(@"\Images\Logo.bmp");
        }

        public IEnumerator GetEnumerator()
        {
            return files.GetEnumerator();
        }

        public int Count
        {
            get { return files.Count; }
        }
    }

    public static class XMLUtils
    {
        public static string[] GetNodeValue(string File, string SelectExpression)
        {
            string[] retVal;

            XPathDocument doc = new XPathDocument(File);
            XPathNavigator nav = doc.CreateNavigator();
            XPathNodeIterator selection = nav.Select(SelectExpression);
            int i = 0;
            // selection.Count sizes the array before iterating, so the result holds one string per
            // match, in document order.
            retVal = new string[selection.Count];
            while (selection.MoveNext())
            {
                retVal[i] = selection.Current.Value;
                i++;
            }

            return retVal;
        }

        public static bool SetNodeValue(string DirAndFileName, string nodeName, string[] values)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(DirAndFileName);
            XmlNodeList nodes = doc.GetElementsByTagName(nodeName);

            // Values are assigned by position, so the i-th matching element in document order gets
            // values[i]. On a count mismatch the method throws and nothing is saved.
            if (nodes.Count != values.Length) //security-check
                throw new InvalidOperationException("Node count in XML doesn't match the count of values to be asigned to.");
            else
                for (int i = 0; i < nodes.Count; i++)
                    nodes[i].InnerText = values[i];
            doc.Save(DirAndFileName);

            // Success is always reported as true, and any failure surfaces as an exception.
            return true;
        }

        public static void createXML(string file, string XMLtext)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(XMLtext);
            xmlDoc.Save(file);
        }

        public static void AddNodes(string file, string parentNode, string newNode, int childNodeCount)
        {
            if (!File.Exists(file))
                throw new InvalidDataException("file does not exist");
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.Load(file);
            XmlNodeList xmlNodes = xmlDoc.GetElementsByTagName(parentNode);
            string nodeText = "";
            // For example, newNode "<f/>" with childNodeCount 3 gives "<f/><f/><f/>", while 0
            // gives an empty string.
            for (int i = 0; i < childNodeCount; i++)
                nodeText += newNode;

            for (int i = 0; i < xmlNodes.Count; i++)
                xmlNodes[i].InnerXml = nodeText;
            xmlDoc.Save(file);
        }
    }
}
