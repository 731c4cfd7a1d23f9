/*
 * Reads XML settings files from the streaming assets folder and hands their DATA elements to typed
 * handler objects. Awake registers each file name together with a handler subclass of
 * XMLSerializeBase. Start then downloads XML/{Name}.xml for each registered entry, parses it into
 * an XmlDocument and passes every top-level DATA element to the handler's SetRoot, which files the
 * element by its Index attribute. Nothing is interpreted at that point: a later StartDoc call for
 * the same name walks the stored elements and feeds each one to the handler's NodeElement.
 * StartDoc only has data to work with once the download coroutine has reached that file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

using UnityEngine;

using GameHelper;
using GameConsole;
using System.Collections;

namespace GameXMLSerialize
{
    /// <summary>
    /// Base class for per-file handlers. The parser collects the file's DATA elements through
    /// SetRoot, and each subclass turns those elements into game data in NodeElement.
    /// </summary>
    public abstract class XMLSerializeBase
    {
        public abstract void NodeElement(XmlElement Node);

        /// <summary>
        /// DATA elements keyed by their Index attribute. SetRoot fills this dictionary and StartDoc
        /// reads it.
        /// </summary>
        protected Dictionary<int, XmlElement> RootContainier = new Dictionary<int, XmlElement>();
        protected XMLSerializeBase()
        {
        }
        public virtual void SetRoot(XmlElement Root)
        {
            int iMakingKey = GameHelper.Convert.StringToInt(Root.GetAttribute("Index"), 0);
            // Dictionary.Add throws on a repeated key, so two DATA elements with the same Index in
            // one file stop the load at the second one.
            RootContainier.Add(iMakingKey, Root);
        }
        public void StartDoc()
        {
            // Runs NodeElement on every collected element; if SetRoot has not run yet, there is
            // nothing to process.
            foreach (KeyValuePair<int, XmlElement> item in RootContainier)
            {
                NodeElement(item.Value);
            }
        }
    }

    public class XMLParser : MonoBehaviour
    {
        /// <summary>
        /// Registered XML files keyed by name. The same name doubles as the file name under
        /// StreamingAssets/XML.
        /// </summary>
        private Dictionary<string, XMLInfo> XmlInfos = new Dictionary<string, XMLInfo>();
        #region Unity Function
        private void Awake()
        {
            // Registration has to happen here, before Start begins the download loop that iterates
            // this dictionary.
            AttachXML<XMLSerializeNode_Tutorial>("Tutorial");
        }
        private void Start()
        {
            StartCoroutine(_LoadXMLParsing());
        }
        #endregion

        #region Serial
        private void AttachXML<T>(string InName) where T : XMLSerializeBase, new()
        {
            // A name that is already registered is ignored, so the first handler type attached for
            // it is kept.
            if(XmlInfos.ContainsKey(InName) == false)
            {
                XmlInfos[InName] = new XMLInfo(InName);
                XmlInfos[InName].XMLSerial = new T();
                // Computed after the entry is inserted, so the first file attached gets 2 and the
                // second gets 3.
                XmlInfos[InName].MakingIndex = XmlInfos.Count + 1;
            }
        }

        private IEnumerator _LoadXMLParsing()
        {
            // Files are fetched one after another, and each parsed document is kept on its
            // XMLInfo.
            foreach (XMLInfo info in XmlInfos.Values)
            {
                string FilePath = string.Format("XML/{0}.xml", info.Name);
                string path = GameParser.DsParser.pathForStreamingAssetFile(FilePath);
                WWW www = new WWW(path);

                yield return www;

                // A failed or empty download is skipped without a log, leaving that handler with
                // no DATA elements.
                if (www.isDone && www.error == null && www.bytes.Length > 0)
                {
                    info.Doc = Load_StreamingAssetsXMLData(www.bytes);
                    LoadXML(info);
                }
                www.Dispose();
            }
        }

        private void LoadXMLParsing()
        {
            foreach (KeyValuePair<string, XMLInfo> item in XmlInfos)
            {
                LoadXML(item.Key);
            }
        }

        private void LoadXML(XMLInfo info)
        {
            XmlDocument xmldoc = info.Doc;
            XmlElement firstElement = xmldoc.DocumentElement;

            // Stops without registering anything when the document has no root element.
            if (firstElement == null)
            {
                return;
            }

            XmlNodeList firstNodes = firstElement.ChildNodes;

            if (firstNodes == null)
            {
                return;
            }

            if (firstElement != null)
            {
                XmlNodeList tagNameNodes = firstElement.ChildNodes;
                for (int i = 0; i < tagNameNodes.Count; ++i)
                {
                    XmlNode node = tagNameNodes[i];

                    // Comment nodes under the root are skipped before the cast to XmlElement.
                    if (node.NodeType == XmlNodeType.Comment)
                        continue;

                    XmlElement secondElements = (XmlElement)node;
                    switch (secondElements.Name)
                    {
                        // Only children named DATA reach the handler; other element names are
                        // ignored.
                        case "DATA":
                            {
                                info.XMLSerial.SetRoot(secondElements);
                                break;
                            }
                    }
                }
            }
        }

        private XmlDocument LoadXML(byte[] Bytes)
        {
            XmlDocument xmldoc = Load_StreamingAssetsXMLData(Bytes);
            XmlElement firstElement = xmldoc.DocumentElement;

            if (firstElement == null)
            {
                return null;
            }

            XmlNodeList firstNodes = firstElement.ChildNodes;

            if (firstNodes == null)
            {
                return null;
            }

            if (firstElement != null)
            {
                XmlNodeList tagNameNodes = firstElement.ChildNodes;
                for (int i = 0; i < tagNameNodes.Count; ++i)
                {
                    XmlNode node = tagNameNodes[i];

                    if (node.NodeType == XmlNodeType.Comment)
                        continue;

                    XmlElement secondElements = (XmlElement)node;
                    switch (secondElements.Name)
                    {
                        case "DATA":
                            {
                                break;
                            }
                    }
                }
            }
            return xmldoc;
        }

        private void LoadXML(string InName)
        {
            XmlDocument xmldoc = Load_ResourcesXMLData(InName);
            if (xmldoc == null)
            {
                Trace.Log("XmlRoot Not " + InName);
                return;
            }
            XmlElement firstElement = xmldoc.DocumentElement;

            if (firstElement == null)
            {
                Trace.Log("XmlRoot Not " + InName);
                return;
            }

            XmlNodeList firstNodes = firstElement.ChildNodes;

            if (firstNodes == null)
            {
                Trace.LogError("Not firstNodes " + InName);
                return;
            }

            if (firstElement != null)
            {
                XmlNodeList tagNameNodes = firstElement.ChildNodes;
                for (int i = 0; i < tagNameNodes.Count; ++i)
                {
                    XmlNode node = tagNameNodes[i];

                    if (node.NodeType == XmlNodeType.Comment)
                        continue;

                    XmlElement secondElements = (XmlElement)node;
                    switch (secondElements.Name)
                    {
                        case "DATA":
                            {
                                CLog.Log(secondElements.GetAttribute("Index"));

                                XmlAttribute xAttribute = secondElements.GetAttributeNode("Index");

                                xAttribute.InnerText = "12341234";
                                break;
                            }
                    }
                }
            }
        }

        private XmlDocument Load_StreamingAssetsXMLData(byte[] Bytes)
        {
            MemoryStream ms = new MemoryStream(Bytes);
            XmlReader reader = XmlReader.Create(ms);
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(reader);

            // The reader and stream are closed once Load has built the in-memory document.
            reader.Close();
            ms.Close();
            return xmldoc;
        }
        private XmlDocument Load_ResourcesXMLData(string InName)
        {
            // Reads from a Resources/Data text asset instead of streaming assets, and returns null
            // when that asset is absent.
            TextAsset xmlData = Resources.Load<TextAsset>(string.Format("Data/{0}", InName));
            if (xmlData == null)
            {
                return null;
            }

            MemoryStream ms = new MemoryStream(xmlData.bytes);
            XmlReader reader = XmlReader.Create(ms);
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(reader);

            reader.Close();
            ms.Close();

            return xmldoc;
        }
        #endregion

        /// <summary>
        /// Logs and returns false when the name was never attached. A true result does not mean any
        /// DATA elements were found.
        /// </summary>
        public bool StartDoc(string XmlName)
        {
            if (XmlInfos.ContainsKey(XmlName))
            {
                XmlInfos[XmlName].XMLSerial.StartDoc();
                return true;
            }
            CLog.LogError("Not Found XmlInfos");
            return false;
        }
    }
}
