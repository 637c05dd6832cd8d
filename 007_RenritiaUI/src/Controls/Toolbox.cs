/*
 * Keeps a toolbox's content as a tree: items sit in categories, and categories sit either in other
 * categories or directly in a HostToolbox. Adding to or removing from a collection sets or clears
 * the back-references (Item.Category, Tab.Parent, Tab.OwnerHost). Every host lookup climbs through
 * those references to a top category's OwnerHost. A property change or collection change calls
 * Invalidate on the host found that way. Item.Select and Tab.Select push a selection to that same
 * host. An item or category not linked up to a host reaches no host, so its changes and selections
 * have no effect on any toolbox.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace Renritia.Controls
{
    /// <summary>
    /// The parts of a toolbox: categories (tabs) that hold items and nested categories.
    /// </summary>
    public static class Toolbox
    {
        /// <summary>
        /// How the header of a category is painted.
        /// </summary>
        public enum ColorStyle
        {
            Flat,
            Gradient
        }

        /// <summary>
        /// One entry of a category. A click on an enabled entry selects it in its toolbox.
        /// </summary>
        public class Item
        {
            private bool enabled = true;
            private bool visible = true;

            public string Text { get; set; }
            public string Tooltip { get; set; }
            public Image Image { get; set; }
            public object Tag { get; set; }

            /// <summary>
            /// The setter calls Invalidate even when the new value equals the old one.
            /// </summary>
            public bool Enabled
            {
                get { return enabled; }
                set { enabled = value; Invalidate(); }
            }

            public bool Visible
            {
                get { return visible; }
                set { visible = value; Invalidate(); }
            }

            /// <summary>
            /// The category that holds this item, or null.
            /// </summary>
            public Tab Category { get; internal set; }

            /// <summary>
            /// Makes this item the selected item of its toolbox.
            /// </summary>
            public void Select()
            {
                // Reaches the host only through the owning category. An item that is in no
                // category, or whose category chain has no host, is left unselected without error.
                HostToolbox host = Category == null ? null : Category.Host;
                if (host != null)
                {
                    host.SelectedItem = this;
                }
            }

            /// <summary>
            /// Asks the host to invalidate and does nothing when no host is reachable.
            /// </summary>
            private void Invalidate()
            {
                HostToolbox host = Category == null ? null : Category.Host;
                if (host != null)
                {
                    host.Invalidate();
                }
            }

            public override string ToString()
            {
                // Returns Text as it is, so an item with no text gives null.
                return Text;
            }
        }

        /// <summary>
        /// A category: a header that opens or closes the list of its items and nested categories.
        /// </summary>
        public class Tab
        {
            private bool opened;
            private bool visible = true;
            private string text;

            /// <summary>
            /// Builds both collections with this tab as their owner, so anything added through them
            /// points back here.
            /// </summary>
            public Tab()
            {
                Items = new ItemCollection(this);
                Categories = new TabCollection(this);
            }

            public ItemCollection Items { get; private set; }
            public TabCollection Categories { get; private set; }
            public object Tag { get; set; }

            public string Text
            {
                get { return text; }
                set { text = value; Invalidate(); }
            }

            public bool Opened
            {
                get { return opened; }
                set { opened = value; Invalidate(); }
            }

            public bool Visible
            {
                get { return visible; }
                set { visible = value; Invalidate(); }
            }

            /// <summary>
            /// The category that holds this one, or null for a top category.
            /// </summary>
            public Tab Parent { get; internal set; }

            /// <summary>
            /// Set only for categories added to a host-owned TabCollection. Nested categories get
            /// null here and reach their host through Parent instead.
            /// </summary>
            internal HostToolbox OwnerHost { get; set; }

            /// <summary>
            /// The toolbox that shows this category, or null.
            /// </summary>
            public HostToolbox Host
            {
                // Climbs recursively to the top category. For example, if C is in B, B is in A,
                // and A was added to host H, then C.Host calls B.Host, which calls A.Host, which
                // returns A.OwnerHost = H.
                get { return Parent != null ? Parent.Host : OwnerHost; }
            }

            /// <summary>
            /// Opens this category and makes it the selected category of its toolbox.
            /// </summary>
            public void Select()
            {
                // Writes the field rather than the Opened property, so this line alone does not
                // call Invalidate.
                this.opened = true;
                HostToolbox host = Host;
                if (host != null)
                {
                    // Hands the host the category's Text, not the Tab object itself.
                    host.SelectedCategory = this.Text;
                }
            }

            internal void Invalidate()
            {
                HostToolbox host = Host;
                if (host != null)
                {
                    host.Invalidate();
                }
            }

            public override string ToString()
            {
                return Text;
            }
        }

        /// <summary>
        /// The items of a category.
        /// </summary>
        public class ItemCollection : IEnumerable<Item>
        {
            private readonly List<Item> list = new List<Item>();
            private readonly Tab owner;

            internal ItemCollection(Tab owner)
            {
                this.owner = owner;
            }

            public int Count
            {
                get { return list.Count; }
            }

            public Item this[int index]
            {
                get { return list[index]; }
            }

            /// <summary>
            /// Sets Category before inserting, so the later Invalidate and any lookup from the item
            /// reach the owner's host.
            /// </summary>
            public void Add(Item item)
            {
                item.Category = owner;
                list.Add(item);
                owner.Invalidate();
            }

            /// <summary>
            /// Adds one item at a time, so Invalidate runs once per item. An empty array adds
            /// nothing and invalidates nothing.
            /// </summary>
            public void AddRange(Item[] items)
            {
                foreach (Item item in items)
                {
                    Add(item);
                }
            }

            /// <summary>
            /// An item that is not in the list is ignored: its Category is left as it is, and
            /// nothing is invalidated.
            /// </summary>
            public void Remove(Item item)
            {
                if (list.Remove(item))
                {
                    item.Category = null;
                    owner.Invalidate();
                }
            }

            public void RemoveAt(int index)
            {
                // The list indexer throws ArgumentOutOfRangeException for an index outside 0 to
                // Count-1.
                Remove(list[index]);
            }

            /// <summary>
            /// Detaches every item before emptying the list. It invalidates even when the list was
            /// already empty.
            /// </summary>
            public void Clear()
            {
                foreach (Item item in list)
                {
                    item.Category = null;
                }
                list.Clear();
                owner.Invalidate();
            }

            public bool Contains(Item item)
            {
                return list.Contains(item);
            }

            public IEnumerator<Item> GetEnumerator()
            {
                return list.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return list.GetEnumerator();
            }
        }

        /// <summary>
        /// The categories of a toolbox or of a category. The string indexer finds a category by its
        /// text and gives null when there is none.
        /// </summary>
        public class TabCollection : IEnumerable<Tab>
        {
            /// <summary>
            /// Exactly one of the next two owner fields is set, depending on which constructor
            /// built the collection.
            /// </summary>
            private readonly List<Tab> list = new List<Tab>();
            private readonly Tab ownerTab;
            private readonly HostToolbox ownerHost;

            internal TabCollection(Tab ownerTab)
            {
                this.ownerTab = ownerTab;
            }

            internal TabCollection(HostToolbox ownerHost)
            {
                this.ownerHost = ownerHost;
            }

            public int Count
            {
                get { return list.Count; }
            }

            public Tab this[int index]
            {
                get { return list[index]; }
            }

            /// <summary>
            /// Searches in order with ordinal string equality and returns the first match. A null
            /// text matches a category whose Text is null.
            /// </summary>
            public Tab this[string text]
            {
                get
                {
                    foreach (Tab tab in list)
                    {
                        if (tab.Text == text)
                        {
                            return tab;
                        }
                    }
                    return null;
                }
            }

            public void Add(Tab tab)
            {
                // In a category-owned collection, ownerHost is null, so OwnerHost is cleared and
                // Host is then reached through Parent. In a host-owned collection, Parent becomes
                // null and OwnerHost is the host.
                tab.Parent = ownerTab;
                tab.OwnerHost = ownerHost;
                list.Add(tab);
                // Invalidates through the tab's new Host, which is the owner's host once the two
                // references above are set.
                tab.Invalidate();
            }

            public void AddRange(Tab[] tabs)
            {
                foreach (Tab tab in tabs)
                {
                    Add(tab);
                }
            }

            /// <summary>
            /// Null and categories that are not in the list are ignored, and nothing is invalidated
            /// for them.
            /// </summary>
            public void Remove(Tab tab)
            {
                if (tab != null && list.Remove(tab))
                {
                    Refresh();
                    tab.Parent = null;
                    tab.OwnerHost = null;
                }
            }

            public void RemoveAt(int index)
            {
                Remove(list[index]);
            }

            /// <summary>
            /// Clears both back-references of every category before emptying the list, and always
            /// refreshes the owner.
            /// </summary>
            public void Clear()
            {
                foreach (Tab tab in list)
                {
                    tab.Parent = null;
                    tab.OwnerHost = null;
                }
                list.Clear();
                Refresh();
            }

            public bool Contains(Tab tab)
            {
                // Null gives false without searching the list.
                return tab != null && list.Contains(tab);
            }

            public IEnumerator<Tab> GetEnumerator()
            {
                return list.GetEnumerator();
            }

            IEnumerator IEnumerable.GetEnumerator()
            {
                return list.GetEnumerator();
            }

            /// <summary>
            /// Invalidates the owning host directly. Otherwise it goes through the owning category,
            /// which climbs to its own host.
            /// </summary>
            private void Refresh()
            {
                if (ownerHost != null)
                {
                    ownerHost.Invalidate();
                }
                else if (ownerTab != null)
                {
                    ownerTab.Invalidate();
                }
            }
        }
    }
}
