/*
 * Shapes the menu response, where data.menus.data lists the menus. Each menu has a name, url and
 * locale, plus optional links to a parent entry, a page, a category and its localizations, all
 * wrapped in EmbeddedObject. The linked page and category carry only an id, so only their ids are
 * known here.
 */
namespace PortalMobile.Models
{
    public class Rootobject
    {
        public MenuData data { get; set; }
    }

    public class MenuData
    {
        public EmbeddedObject<Menu[]> menus { get; set; }
    }

    public class MenuAttributes
    {
        public string name { get; set; }
        public string url { get; set; }
        public string locale { get; set; }

        public EmbeddedObject<Localization[]> localizations { get; set; }
        /// <summary>
        /// Unlike the page and category links, the parent link carries both an id and a name.
        /// </summary>
        public EmbeddedObject<MenuItemParent> parent { get; set; }
        public EmbeddedObject<MenuItemPage> page { get; set; }
        public EmbeddedObject<MenuItemCategory> category { get; set; }
    }

    public class Menu
    {
        public string id { get; set; }
        public MenuAttributes attributes { get; set; }
    }

    public class MenuItemParentAttributes
    {
        public string name { get; set; }
    }

    public class MenuItemParent
    {
        public string id { get; set; }
        public MenuItemParentAttributes attributes { get; set; }
    }

    public class MenuItemPage
    {
        public string id { get; set; }
     
    }

    public class MenuItemCategory
    {
        public string id { get; set; }
        
    }

    public class Localization
    {
        public string id { get; set; }
    }
}
