/*
 * Stores string settings in one XML tree, keyed by section name and entry name, which is loaded
 * once in the constructor and held in memory. The typed getters all read through GetValueAsString,
 * which finds the entry via GetSection and GetEntry. SetValue and RemoveSection edit the same tree
 * and set the changed flag. Nothing reaches disk until Dispose, and reads never see writes made to
 * the file after construction.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace MPDisplay.Utils
{
    /// <summary>
    /// Settings file of named sections holding named entries:
    /// &lt;MPDisplay&gt;&lt;section name="..."&gt;&lt;entry name="..."&gt;value&lt;/entry&gt;&lt;/section&gt;&lt;/MPDisplay&gt;
    /// A missing file reads as empty; Dispose writes the file back only when something was set or removed.
    /// </summary>
    public class MPD_Xml : IDisposable
    {
        private readonly string filename;
        private readonly XDocument document;
        private bool changed;

        public MPD_Xml(string filename)
        {
            this.filename = filename;
            // A file that exists but is not well-formed XML makes XDocument.Load throw here; a
            // missing file starts a tree holding only the MPDisplay root.
            document = File.Exists(filename) ? XDocument.Load(filename) : new XDocument(new XElement("MPDisplay"));
        }

        #region Methods

        public string GetValueAsString(string section, string entry, string defaultValue)
        {
            var element = GetEntry(section, entry);
            return element == null ? defaultValue : element.Value;
        }

        public int GetValueAsInt(string section, string entry, int defaultValue)
        {
            int value;
            // A missing entry yields null, which TryParse rejects, so both an absent entry and
            // text such as "wide" return defaultValue.
            return int.TryParse(GetValueAsString(section, entry, null), out value) ? value : defaultValue;
        }

        public bool GetValueAsBool(string section, string entry, bool defaultValue)
        {
            bool value;
            // bool.TryParse ignores case, so the "True" that SetValue writes for true reads back
            // as true.
            return bool.TryParse(GetValueAsString(section, entry, null), out value) ? value : defaultValue;
        }

        public void SetValue(string section, string entry, object value)
        {
            var sectionElement = GetSection(section);
            if (sectionElement == null)
            {
                sectionElement = new XElement("section", new XAttribute("name", section));
                document.Root.Add(sectionElement);
            }
            var element = GetEntry(section, entry);
            if (element == null)
            {
                element = new XElement("entry", new XAttribute("name", entry));
                sectionElement.Add(element);
            }
            // ToString is called on value, so a null value throws here; any other object is stored
            // as its ToString text. Setting the same entry twice overwrites the one element.
            element.Value = value.ToString();
            changed = true;
        }

        public void RemoveSection(string section)
        {
            var sectionElement = GetSection(section);
            if (sectionElement != null)
            {
                sectionElement.Remove();
                changed = true;
            }
        }

        public List<string[]> EntryListWithValues(string section)
        {
            var sectionElement = GetSection(section);
            return sectionElement == null
                ? new List<string[]>()
                : sectionElement.Elements("entry").Select(e => new[] { (string)e.Attribute("name"), e.Value }).ToList();
        }

        public void Dispose()
        {
            // Save writes the whole in-memory tree over the file, so an instance that only read
            // must skip it to avoid overwriting what another instance saved.
            if (changed)
            {
                document.Save(filename);
            }
        }

        private XElement GetSection(string section)
        {
            // When names repeat, the first matching section wins, as does the first matching entry
            // in GetEntry.
            return document.Root.Elements("section").FirstOrDefault(s => (string)s.Attribute("name") == section);
        }

        private XElement GetEntry(string section, string entry)
        {
            var sectionElement = GetSection(section);
            return sectionElement == null ? null : sectionElement.Elements("entry").FirstOrDefault(e => (string)e.Attribute("name") == entry);
        }

        #endregion
    }
}
