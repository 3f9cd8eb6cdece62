/*
 * Holds the custom main-menu layout: a list of top-level menu items, each with ordered commands
 * and separator positions, stored as XML. The shared Instance is loaded lazily from
 * CustomCommandSettings.xml in the directory set through ConfigFilePath, and falls back to an
 * embedded template whose names are localized. Editors can take a deep copy with GetClone or
 * GetCloneFromTemplate, change it, install it with NewConfig and persist it with Save. Reload and
 * ReloadFromTemplate discard the cached instance so that the next Instance read loads again.
 * CreateCustomMenu turns the current layout into ToolStrip buttons whose items carry each
 * command's CommandNode in Tag.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Resources;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using RALSATOR.CustomCommand;
using System.Drawing;
using RALSATOR.Properties;


namespace RALSATOR
{
    [XmlInclude(typeof(MainMenuItem))]
    public class CommandManager
    {
        /// <summary>
        /// Unsorted backing store; the MenuItems getter sorts it in place by Position, so its order
        /// changes whenever MenuItems is read.
        /// </summary>
        private List<MainMenuItem> m_MenuItems = new List<MainMenuItem>();
        private const string cszXmlFile = "CustomCommandSettings.xml";
        private static CommandManager m_Instance = null;
        /// <summary>
        /// Holds a directory only, never a file name; when it is empty, Instance reads the bare
        /// file name relative to the current directory and Save writes nothing.
        /// </summary>
        private static string m_ConfigFilePath = string.Empty;

        [XmlIgnore]
        public static string ConfigFilePath
        {
            // Takes a full file path and keeps its directory part, e.g. "dir\file.ext" gives
            // "dir".
            set { m_ConfigFilePath = System.IO.Path.GetDirectoryName(value); }
        }

        [XmlArrayItem(Type = typeof(MainMenuItem))]
        public MainMenuItem[] MenuItems
        {
            // XmlSerializer reads this getter when saving, so files are written in Position order.
            get { m_MenuItems.Sort(CompareItemsByID); return m_MenuItems.ToArray(); }
            // Appends rather than replaces; XmlSerializer calls it with the deserialized array,
            // and a second assignment would add the entries again.
            set { m_MenuItems.AddRange(value); }
        }

        public void AddNewMenu(MainMenuItem item)
        {
            m_MenuItems.Add(item);
        }

        public void DeleteMenu(MainMenuItem item)
        {
            m_MenuItems.Remove(item);
        }

        public void AddNewCommand(MenuCommand cmd, MainMenuItem menuitem, int cmdPosition)
        {
            // MenuItems is evaluated first and sorts m_MenuItems, so the IndexOf that follows
            // works on the same sorted order and the index points at menuitem in the returned
            // array, whose elements are the stored objects; if menuitem is not in the list,
            // IndexOf gives -1 and indexing throws.
            MenuItems[m_MenuItems.IndexOf(menuitem)].InsertCommand(cmd, cmdPosition);
        }

        public void DeleteCommand(MenuCommand cmd, MainMenuItem menuitem)
        {
            // Uses the menu's Position value as a list index, so it reaches menuitem only when
            // positions equal list indices, e.g. 0, 1, 2 in order.
            m_MenuItems[menuitem.Position].DeleteCommand(cmd);
        }

        public ToolStripItem[] CreateCustomMenu(EventHandler OnClickEventHandler)
        {
            List<ToolStripItem> menuItems = new List<ToolStripItem>();
            ToolStripDropDownItem tsMenu;
            foreach (MainMenuItem mi in MenuItems)
            {
                // check if we have default command for current main menu item
                if (mi.DefaultCommand != null)
                {
                    // A default command turns the menu into a split button: clicking the button
                    // part raises the handler with the default command's node in Tag, while the
                    // arrow opens the drop-down.
                    tsMenu = new ToolStripSplitButton(mi.MenuName, mi.Ico, null, mi.DefaultCommand.CommandName);
                    tsMenu.Tag = mi.DefaultCommand.CommandNode;
                    (tsMenu as ToolStripSplitButton).ButtonClick += OnClickEventHandler;
                }
                else
                {
                    // Without a default, the button only opens its drop-down, so no click handler
                    // is attached to it.
                    tsMenu = new ToolStripDropDownButton(mi.MenuName, mi.Ico, null, mi.MenuName);
                }
                tsMenu.Visible = mi.Visible;
                tsMenu.DisplayStyle = mi.MenuItemDisplayStyle;

                foreach (MenuCommand cmd in mi.CommandItems)
                {
                    // Each item is named after its command, and its Tag carries the command node
                    // that the click handler reads.
                    var tsMenuItem = new ToolStripMenuItem(cmd.CommandName, null, OnClickEventHandler, cmd.CommandName);
                    tsMenuItem.Tag = cmd.CommandNode;
                    tsMenu.DropDownItems.Add(tsMenuItem);
                }
                // Separators are inserted after all commands, each at an index into the list as it
                // stands at that moment, so earlier inserts shift later ones; with commands A, B,
                // C and separators [1, 3] the result is A, separator, B, separator, C. An index
                // greater than the current count makes Insert throw.
                foreach (int i in mi.SeparatorsArray)
                {
                    tsMenu.DropDownItems.Insert(i, new ToolStripSeparator());
                }
                // MergeIndex places the button when these items are merged into another ToolStrip.
                tsMenu.MergeIndex = mi.Position;
                menuItems.Add(tsMenu);
            }

            return menuItems.ToArray();
        }

        /// <summary>
        /// Each stored name is used as a resource key and replaced by the localized string; menu
        /// names are replaced even when the lookup returns empty, whereas command names keep their
        /// key when the lookup returns null or empty.
        /// </summary>
        private static void LocalizeInstance(CommandManager tmp)
        {
            string parse = String.Empty;

            foreach (MainMenuItem mi in tmp.MenuItems)
            {
                parse = UI.WinFormsResourceProxy.Instance.GetResourceString(mi.MenuName);
                mi.MenuName = parse;

                foreach (MenuCommand cmd in mi.CommandItems)
                {
                    parse = UI.WinFormsResourceProxy.Instance.GetResourceString(cmd.CommandName);
                    if (!string.IsNullOrEmpty(parse))
                    {
                        cmd.CommandName = parse;
                    }
                }
            }
        }

        /// <summary>
        /// Orders null items before non-null ones and otherwise by ascending Position; equal
        /// positions compare as 0.
        /// </summary>
        private static int CompareItemsByID(MainMenuItem it1, MainMenuItem it2)
        {
            if (it1 == null)
            {
                if (it2 == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (it2 == null)
                {
                    return 1;
                }
                else
                {
                    int retval = it1.Position.CompareTo(it2.Position);
                    if (retval != 0)
                    {
                        return retval;
                    }
                    else
                    {
                        return 0;
                    };
                };
            };
        }

        /// <summary>
        /// Guards only the lazy creation in Instance; Reload, ReloadFromTemplate and NewConfig
        /// replace m_Instance without taking it.
        /// </summary>
        private static object lockFlag = new object();
        [XmlIgnore]
        public static CommandManager Instance
        {

            get
            {
                lock (lockFlag)
                {
                    // The first read builds the instance, and later reads return the cached object
                    // until Reload, ReloadFromTemplate or NewConfig replaces it.
                    if (m_Instance == null)
                    {
                        try
                        {
                            // try to load configuration file from disk
                            string configFile;
                            if (string.IsNullOrEmpty(m_ConfigFilePath))
                            {
                                configFile = cszXmlFile;
                            }
                            else
                            {
                                configFile = m_ConfigFilePath + "\\" + cszXmlFile;
                            }
                            // FileMode.Open throws when the file is missing; that exception, like
                            // one from a malformed file, lands in the catch and switches to the
                            // template.
                            using (FileStream fs = new FileStream(configFile, FileMode.Open))
                            {
                                XmlSerializer x = new XmlSerializer(typeof(CommandManager));
                                m_Instance = (CommandManager)(x.Deserialize(fs));
                            }
                        }
                        catch (Exception)
                        {
                            // no existing config file - create new in memory from template with default location for deployment
                            using (StringReader sr = new StringReader(RALSATOR.Properties.Resources.TemplateMainMenu))
                            {
                                XmlSerializer x = new XmlSerializer(typeof(CommandManager));
                                m_Instance = (CommandManager)(x.Deserialize(sr));
                            }
                            // Only the template path is localized; a layout read from the settings
                            // file keeps its names as saved.
                            LocalizeInstance(m_Instance);
                        }
                    }
                    return m_Instance;
                }
            }
       }

        /// <summary>
        /// Builds a new, localized layout from the embedded template without touching the shared
        /// instance or the settings file.
        /// </summary>
        public static CommandManager GetCloneFromTemplate()
        {
            CommandManager templateInstance;
            using (StringReader sr = new StringReader(RALSATOR.Properties.Resources.TemplateMainMenu))
            {
                XmlSerializer x = new XmlSerializer(typeof(CommandManager));
                templateInstance = (CommandManager)(x.Deserialize(sr));
            }
            LocalizeInstance(templateInstance);
            return templateInstance;
        }

        /// <summary>
        /// Only drops the cached instance; the next Instance read loads from the settings file if
        /// one is present.
        /// </summary>
        public static void Reload()
        {
            m_Instance = null;
        }
        public static void ReloadFromTemplate()
        {
            try
            {
                // Deleting the saved file makes the next Instance read fall back to the template;
                // a failed delete is ignored, in which case the saved layout is loaded again.
                if (File.Exists(m_ConfigFilePath + "\\" + cszXmlFile))
                {
                    File.Delete(m_ConfigFilePath + "\\" + cszXmlFile);
                }
            }
            catch (Exception)
            {
            }
            m_Instance = null;
        }

        public void Save()
        {
            try
            {
                if (!String.IsNullOrEmpty(m_ConfigFilePath))
                {
                    using (FileStream fs = new FileStream(m_ConfigFilePath + "\\" + cszXmlFile, FileMode.Create))
                    {
                        XmlSerializer x = new XmlSerializer(typeof(CommandManager));
                        // Writes the shared m_Instance, whichever object Save is called on;
                        // FileMode.Create truncates an existing file, and any I/O or serialization
                        // error is swallowed.
                        x.Serialize(fs, m_Instance);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deep copy by an XML round trip through a memory stream, so edits to the clone do not
        /// reach the shared instance; it reads m_Instance directly rather than through Instance, so
        /// nothing is loaded here.
        /// </summary>
        public static CommandManager GetClone()
        {
            CommandManager clone;
            using (MemoryStream mem = new MemoryStream())
            {
                XmlSerializer xs = new XmlSerializer(typeof(CommandManager));
                xs.Serialize(mem, m_Instance);
                mem.Seek(0, SeekOrigin.Begin);
                clone = (CommandManager)(xs.Deserialize(mem));
            }
            return clone; 
        }

        /// <summary>
        /// Stores a deep copy of cfg as the shared instance, so later changes to cfg stay private
        /// to the caller; the file on disk changes only when Save is called.
        /// </summary>
        public static void NewConfig(CommandManager cfg)
        {
            CommandManager tmpCfg;
            using (MemoryStream mem = new MemoryStream())
            {
                XmlSerializer xs = new XmlSerializer(typeof(CommandManager));
                xs.Serialize(mem, cfg);
                mem.Seek(0, SeekOrigin.Begin);
                tmpCfg = (CommandManager)(xs.Deserialize(mem));
            }
            m_Instance = tmpCfg;
        }
        
    }

    [XmlInclude(typeof(XmlNodeCmd))]
    public class MenuCommand
    {
        private string m_Name;
        /// <summary>
        /// Ordering key used by CommandItems sorting and by the DefaultCommand lookup; it is not a
        /// list index.
        /// </summary>
        private int m_Id;
        /// <summary>
        /// Each command starts with its own empty node, so CommandNode is not null for a newly
        /// created command.
        /// </summary>
        private CustomCommand.XmlNodeCmd m_xmlCommand = new CustomCommand.XmlNodeCmd();

        public string CommandName
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        public int Position
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        public RALSATOR.CustomCommand.XmlNodeCmd CommandNode
        {
            get { return m_xmlCommand; }
            set { m_xmlCommand = value; }
        }

        public MenuCommand(string name, int id)
        {
            this.m_Name = name;
            this.m_Id = id;
        }

        /// <summary>
        /// Parameterless constructor required by XmlSerializer.
        /// </summary>
        public MenuCommand()
        {
        }
    }


    [XmlInclude(typeof(MenuCommand))]
    [XmlInclude(typeof(Image))]
    public class MainMenuItem
    {
        private string m_MenuName;
        private Image m_Ico;
        private int m_ImageIndex;
        /// <summary>
        /// -1 means no default command; any other value is matched against the Position values of
        /// the commands.
        /// </summary>
        private int m_DefaultCommandIndex = -1; 

        // this value is important since at re-loading it should be specified the exact place in Menu
        // so that in our case de-serializing could be done properly
        private int m_MenuPosition;

        // when this item is in "visible" state?
        // in some cases (with template profiles) there's no need to show *all* items in context menu
        // rather show only *items user needs...
        private bool m_bVisible = true;

        // how this item should be display in the main menu - whether image+text, text only, image only... (default - ImageAndText)
        private ToolStripItemDisplayStyle m_MenuAppearance;

        // specify the relative ordering of separators
        private List<int> m_SeparatorsID = new List<int>();
        /// <summary>
        /// Backing list of commands; CommandItems sorts it in place by Position on every read.
        /// </summary>
        private List<MenuCommand> m_Items = new List<MenuCommand>();

        public MainMenuItem(string name, int id)
        {
            this.m_MenuName = name;
            this.m_MenuPosition = id;
            this.m_bVisible = true;
            this.m_MenuAppearance = ToolStripItemDisplayStyle.ImageAndText;
            this.m_ImageIndex = -1;
        }

        /// <summary>
        /// Used by XmlSerializer; unlike the other constructor, it leaves ImageIndex at 0 and the
        /// display style at the enum's zero value unless the XML supplies them.
        /// </summary>
        public MainMenuItem()
        {
        }

        public string MenuName
        {
            get {  return m_MenuName; }
            set { m_MenuName = value; }
        }

        [XmlIgnore]
        public Image Ico
        {
            get { return m_Ico; }
            set { m_Ico = value; }
        }

        /// <summary>
        /// Ico is excluded from XML, so the image travels as bytes produced by the Image type
        /// converter; with no image the getter returns null, and because the element is not
        /// nullable no element is written and the setter is not called on load.
        /// </summary>
        [XmlElement(IsNullable = false)]
        public byte[] PictureByteArray
        {
            get 
            {
                if (m_Ico == null)
                {
                    return null;
                }
                else
                {
                    System.ComponentModel.TypeConverter t = System.ComponentModel.TypeDescriptor.GetConverter(typeof(Image));
                    return (byte[])t.ConvertTo(m_Ico, typeof(byte[]));
                }
            }
            set 
            {
                // The stream is left open because an Image created from a stream needs that stream
                // for its whole lifetime.
                m_Ico = Image.FromStream(new MemoryStream(value));
            }
        }

        public int ImageIndex
        {
            get { return m_ImageIndex; }
            set { m_ImageIndex = value; }
        }

        public int DefaultCommandPosition
        {
            get { return m_DefaultCommandIndex; }
            set { m_DefaultCommandIndex = value; }
        }

        [XmlIgnore]
        public MenuCommand DefaultCommand
        {
            get
            {
                // Looks for the command whose Position equals DefaultCommandPosition, e.g. 2 picks
                // the command with Position 2 whatever its list index; returns null when none
                // matches.
                if (DefaultCommandPosition != -1)
                {
                    foreach (MenuCommand cmd in CommandItems)
                    {
                        if (cmd.Position == DefaultCommandPosition)
                        {
                            return cmd;
                        }
                    }
                }

                return null;
            }
        }

        public int Position
        {
            get { return m_MenuPosition; }
            set { m_MenuPosition = value; }
        }

        public bool Visible
        {
            get { return m_bVisible; }
            set { m_bVisible = value; }
        }

        public ToolStripItemDisplayStyle MenuItemDisplayStyle
        {
            get { return m_MenuAppearance; }
            set { m_MenuAppearance = value; }
        }

        [XmlArrayItem(Type = typeof(int))]
        public int[] SeparatorsArray
        {
            get { return m_SeparatorsID.ToArray(); }
            // Replaces the list, unlike CommandItems, whose setter appends.
            set { m_SeparatorsID.Clear(); m_SeparatorsID.AddRange(value); }
        }

        [XmlArrayItem(Type = typeof(MenuCommand))]
        public MenuCommand[] CommandItems
        {
            get { m_Items.Sort(CompareItemsByID); return m_Items.ToArray(); }
            // Appends, so assigning twice duplicates commands.
            set { m_Items.AddRange(value); }
        }

        public void DeleteCommand(MenuCommand menuCommand)
        {
            m_Items.Remove(menuCommand);
        }

        internal void InsertCommand(MenuCommand menuCommand, int position)
        {
            // Position takes the requested value; the command goes in at that list index if it
            // exists and is appended otherwise, e.g. position 5 in a list of 3 appends it with
            // Position 5. Other commands keep their positions, and the next CommandItems read
            // reorders everything by Position.
            menuCommand.Position = position;
            if(m_Items.Count > position)
            {
                 m_Items.Insert(position, menuCommand);  
            }else 
                m_Items.Add(menuCommand);

        }

        /// <summary>
        /// Same ordering as CommandManager's comparer: nulls first, then ascending Position.
        /// </summary>
        private static int CompareItemsByID(MenuCommand it1, MenuCommand it2)
        {
            if (it1 == null)
            {
                if (it2 == null)
                {
                    return 0;
                }
                else
                {
                    return -1;
                }
            }
            else
            {
                if (it2 == null)
                {
                    return 1;
                }
                else
                {
                    int retval = it1.Position.CompareTo(it2.Position);
                    if (retval != 0)
                    {
                        return retval;
                    }
                    else
                    {
                        return 0;
                    };
                };
            };
        }

    }
}
