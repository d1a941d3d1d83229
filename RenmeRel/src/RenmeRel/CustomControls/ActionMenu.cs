/*
 * Defines a menu entry that can hold nested sub-entries, and a Xamarin.Forms view that exposes one
 * entry through a one-way bindable Item property.
 */
using System;
using System.Runtime.CompilerServices;
using Xamarin.Forms;
using System.Collections.Generic;
using Xamarin.Forms.Internals;
using PrisaRa;

namespace RenmeRel.CustomControls
{
    public class MenuItem
    {
        /// <summary>
        /// Integer identifier; the MenuItemID constructor fills it by casting the enum value.
        /// </summary>
        public int Tag;
        public string Header;
        public EventHandler<MenuItemEventArgs> OnSelected;
        /// <summary>
        /// Neither constructor sets this, so it starts false.
        /// </summary>
        public bool IsChecked;
        /// <summary>
        /// Stays null when no list is passed, so check for null before walking sub-items.
        /// </summary>
        public List<MenuItem> SubItems;

        public MenuItem(int tag, string header, EventHandler<MenuItemEventArgs> onSelected, List<MenuItem> subitems = null)
        {
            Tag = tag;
            Header = header;
            OnSelected = onSelected;
            SubItems = subitems;
        }

        /// <summary>
        /// Casts the enum to int and chains to the first constructor, where the handler is also
        /// optional.
        /// </summary>
        public MenuItem(MenuItemID tag, string header, EventHandler<MenuItemEventArgs> onSelected = null, List<MenuItem> subitems = null)
            : this((int)tag, header, onSelected, subitems) { }

    }

    public class ActionMenu : View
    {
        /// <summary>
        /// Properties
        /// </summary>
        public static readonly BindableProperty ItemProperty = BindableProperty.Create(propertyName: "Item", returnType: typeof(MenuItem), declaringType: typeof(ActionMenu), defaultValue: default(MenuItem), defaultBindingMode: BindingMode.OneWay);
        public MenuItem Item
        {
            get => (MenuItem)GetValue(ItemProperty);
            set => SetValue(ItemProperty, value);
        }

        /// <summary>
        /// Only forwards to the base, adding no handling of its own.
        /// </summary>
        protected override void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ActionMenu()
        {
            Item = null;
        }
    }
}
