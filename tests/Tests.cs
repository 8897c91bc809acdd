/*
 * xUnit tests that pin down how FileList and XMLUtils behave on small XML files at temp paths.
 * Each test writes its input, calls one XMLUtils method, then reads the saved file back through
 * GetNodeValue or File.ReadAllText.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Xunit;

namespace UpdateUtils.Tests
{
    public class Tests
    {
        /// <summary>
        /// Gives each test its own temp file holding the given XML.
        /// </summary>
        static string Write(string xml)
        {
            string file = Path.GetTempFileName();
            File.WriteAllText(file, xml);
            return file;
        }

        [Fact]
        public void FileListGivesTheFiveUpdatePathsInOrder()
        {
            FileList list = new FileList();
            Assert.Equal(new[] { @"\Test1.exe", @"\Update\version.xml", @"\Documentation\Old\Readme.txt", @"\Readme.rtf", @"\Images\Logo.bmp" }, list.Cast<string>());
            Assert.Equal(5, list.Count);
        }

        [Fact]
        public void GetNodeValueGivesEachMatchInDocumentOrderOrNone()
        {
            // The expected a1 shows that a match's value joins the text of all its descendants.
            string file = Write("<r><f>a<b>1</b></f><f>c</f></r>");
            Assert.Equal(new[] { "a1", "c" }, XMLUtils.GetNodeValue(file, "//f"));
            Assert.Empty(XMLUtils.GetNodeValue(file, "//none"));
        }

        [Fact]
        public void SetNodeValueWritesInDocumentOrderAndOtherCountThrows()
        {
            // The bare name matches v at both depths, so two values are needed.
            string file = Write("<r><v/><x><v/></x></r>");
            Assert.True(XMLUtils.SetNodeValue(file, "v", new[] { "1", "2" }));
            Assert.Equal(new[] { "1", "2" }, XMLUtils.GetNodeValue(file, "//v"));
            string written = File.ReadAllText(file);
            // One value for two matches throws, and the comparison after it shows the saved file
            // is unchanged.
            Assert.Throws<InvalidOperationException>(() => XMLUtils.SetNodeValue(file, "v", new[] { "3" }));
            Assert.Equal(written, File.ReadAllText(file));
        }

        [Fact]
        public void CreateXMLWritesTheTextAndMalformedCreatesNothing()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
            // The unclosed root fails to parse, and no file is created.
            Assert.Throws<XmlException>(() => XMLUtils.createXML(file, "<r>"));
            Assert.False(File.Exists(file));
            XMLUtils.createXML(file, "<r><v>1</v></r>");
            Assert.Equal(new[] { "1" }, XMLUtils.GetNodeValue(file, "/r/v"));
        }

        [Fact]
        public void AddNodesReplacesEachMatchWithTheRepeatedNode()
        {
            string file = Write("<r><p>old</p><q><p/></q></r>");
            // Each of the two p elements gets three v children, giving six, and its old text is
            // removed.
            XMLUtils.AddNodes(file, "p", "<v/>", 3);
            Assert.Equal(6, XMLUtils.GetNodeValue(file, "//p/v").Length);
            Assert.Empty(XMLUtils.GetNodeValue(file, "//p/text()"));
            // A count of zero leaves each p empty.
            XMLUtils.AddNodes(file, "p", "<v/>", 0);
            Assert.Empty(XMLUtils.GetNodeValue(file, "//p/node()"));
            Assert.Throws<InvalidDataException>(() => XMLUtils.AddNodes(file + ".missing", "p", "<v/>", 1));
        }
    }
}
