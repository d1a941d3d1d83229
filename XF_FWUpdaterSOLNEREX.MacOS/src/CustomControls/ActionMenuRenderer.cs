/*
 * Draws an ActionMenu as a pull-down NSPopUpButton built from the element's MenuItem tree. The
 * header becomes the button's first item, direct children become plain menu items, and deeper
 * levels become nested submenus. Each native item copies a tag from its MenuItem, and every native
 * item shares one selection handler. OnMenuSelected reads the tag of whatever was clicked,
 * GetMenuItem finds the matching MenuItem using the same tag rule the builders used, and that
 * item's OnSelected is called. Replacing the element's Item rebuilds the whole menu.
 */
using Foundation;
using System;
using System.ComponentModel;
using AppKit;
using Xamarin.Forms;
using Xamarin.Forms.Platform.MacOS;
using XF_FWUpdaterSOLNEREX.MacOS.CustomControls;
using CoreGraphics;
using RenmeRel.CustomControls;
using MenuItem = RenmeRel.CustomControls.MenuItem;


[assembly: Xamarin.Forms.ExportRenderer(typeof(RenmeRel.CustomControls.ActionMenu), typeof(XF_FWUpdaterSOLNEREX.MacOS.CustomControls.ActionMenuRenderer))]
namespace XF_FWUpdaterSOLNEREX.MacOS.CustomControls
{
    public class ActionMenuRenderer : ViewRenderer<ActionMenu, NSPopUpButton>
    {
        /// <summary>
        /// The native control; it is created once per renderer and refilled on rebuilds.
        /// </summary>
        NSPopUpButton menu_action;
        /// <summary>
        /// Kept across rebuilds so the same header item is re-inserted with its title refreshed.
        /// </summary>
        NSMenuItem menu_title_item;
        /// <summary>
        /// Must be set before any NSMenuItem is built, because each item receives this handler in
        /// its constructor.
        /// </summary>
        public EventHandler OnSelectedHandler;

        protected override void OnElementChanged(ElementChangedEventArgs<ActionMenu> e)
        {
            base.OnElementChanged(e);

            // Detaches from the old element so its Item changes no longer rebuild this menu.
            if (e.OldElement != null)
            {
                e.OldElement.PropertyChanged -= MyOnElementPropertyChanged;
            }

            if (e.NewElement != null)
            {
                // The native control is built only once; later element changes reuse it.
                if (Control == null)
                {
                    OnSelectedHandler = OnMenuSelected;
                    // The true argument makes it a pull-down button, in which the item at index 0
                    // acts as the button's title, which is why the header is inserted there.
                    menu_action = new NSPopUpButton(CGRect.Empty, true);
                    menu_action.TranslatesAutoresizingMaskIntoConstraints = false;

                    var buttonCell = menu_action.Cell as NSButtonCell;
                    if (buttonCell != null)
                    {
                        buttonCell.ImagePosition = NSCellImagePosition.NoImage;
                        buttonCell.BezelStyle = NSBezelStyle.TexturedRounded;
                    }

                    // Clears any default entries before the menu is filled from the element.
                    menu_action.RemoveAllItems();
                    menu_action.ImagePosition =  NSCellImagePosition.NoImage;
                    InitializeMenuAction(false);

                    e.NewElement.PropertyChanged += MyOnElementPropertyChanged;
                    SetNativeControl(menu_action);
                }
            }
        }

        void InitializeMenuAction(bool bRemoveItems)
        {
            // With no Item the menu stays empty and no tags are set.
            if (Element.Item == null)
                return;

            // On rebuilds the title item is removed too and is put back at index 0 below.
            if (bRemoveItems)
                menu_action.RemoveAllItems();

            if (menu_title_item == null)
            {
                menu_title_item = new NSMenuItem(Element.Item.Header, OnSelectedHandler);
            }

            menu_title_item.Title = Element.Item.Header;
            menu_action.Menu.InsertItem(menu_title_item, 0);
            // OnMenuSelected falls back to this tag when the sender is the button rather than a
            // menu item.
            menu_action.Tag = Element.Item.Tag;

            if (Element.Item.SubItems != null)
            {
                AddItems(Element.Item, menu_action);
            }
        }

        /// <summary>
        /// Only a change of the Item property rebuilds the menu; all other property names are
        /// ignored here.
        /// </summary>
        void MyOnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e == null || e.PropertyName == null)
                return;

            if (e.PropertyName.CompareTo(ActionMenu.ItemProperty.PropertyName) == 0)
            {
                InitializeMenuAction(true);
            }
        }

        /// <summary>
        /// Direct children keep their own tag unchanged, and each child with children gets a
        /// submenu whose tags are offset by that child's tag.
        /// </summary>
        void AddItems(MenuItem parent_item, NSPopUpButton parent_ns_item)
        {
            if (Element.Item.SubItems == null)
                return;

            foreach (var child in parent_item.SubItems)
            {
                NSMenuItem item = new NSMenuItem(child.Header, OnSelectedHandler);
                parent_ns_item.Menu.AddItem(item);
                item.Tag = child.Tag;

                if( child.IsChecked)
                    item.State = NSCellStateValue.On;
                else
                    item.State = NSCellStateValue.Off;

                if (child.SubItems != null && child.SubItems.Count > 0)
                    AddSubItems(child, item, child.Tag);
            }
        }

        /// <summary>
        /// Sub-item tags are base_tag plus the child's tag, and recursion passes the child's own
        /// tag as the next base. Example: under a top item tagged 3, a child tagged 1 becomes 4,
        /// and its child tagged 2 becomes 1+2 = 3.
        /// </summary>
        void AddSubItems(MenuItem item, NSMenuItem parent_ns_item, int base_tag)
        {
            NSMenu new_submenu = new NSMenu();
            foreach (var child in item.SubItems)
            {
                NSMenuItem new_menu_item = new NSMenuItem(child.Header, OnSelectedHandler);
                new_submenu.AddItem(new_menu_item);
                new_menu_item.Tag = base_tag + child.Tag;
                if (child.IsChecked)
                    new_menu_item.State = NSCellStateValue.On;
                else
                    new_menu_item.State = NSCellStateValue.Off;
                if (child.SubItems != null && child.SubItems.Count > 0)
                {
                    AddSubItems(child, new_menu_item, child.Tag);
                }
            }

            // The submenu is attached only after all of its entries are added.
            parent_ns_item.Submenu = new_submenu;
        }

        /// <summary>
        /// The tag comes from the clicked menu item, or from the button itself; any other sender
        /// leaves -1, and tag -1 is ignored, so a real tag of -1 never fires.
        /// </summary>
        public void OnMenuSelected(object sender, EventArgs args)
        {
            int tag = -1;
            var ns_item = sender as NSMenuItem;

            if (ns_item != null) tag = (int)ns_item.Tag;
            else
            {
                var button = sender as NSPopUpButton;
                if (button != null) tag = (int)button.Tag;
            }

            if (tag == -1)
                return;

            // The search starts at the root with the root's tag as base. A top-level child tagged
            // 3 (root tag 100) is not matched as 103; it is found one level down by the check that
            // compares a node's own tag.
            var item = GetMenuItem(Element.Item, tag, Element.Item.Tag);
            if (item == null)
                return;

            if (item.OnSelected != null)
            {
                item.OnSelected(item, new MenuItemEventArgs((int)tag));
            }
        }

        /// <summary>
        /// Depth-first search that mirrors the builders' tag rule: a node matches on its own tag,
        /// and a child matches on its tag plus base_tag. The first match in tree order wins, so
        /// items whose derived tags coincide resolve to whichever comes first.
        /// </summary>
        MenuItem GetMenuItem(MenuItem parent, int tag, int base_tag)
        {
            if (parent == null)
                return null;

            if (parent.Tag == tag)
                return parent;

            if (parent.SubItems == null)
                return null;

            foreach( var child in parent.SubItems)
            {
                if (child.Tag + base_tag == tag)
                    return child;

                var item = GetMenuItem(child, tag, child.Tag);
                if (item != null)
                    return item;
            }

            return null;
        }
    }
}
