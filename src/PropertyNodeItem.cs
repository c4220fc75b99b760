using System.Collections.Generic;

namespace IxbeZo
{
    /// <summary>
    /// A node of treeView1. The view's HierarchicalDataTemplate shows Icon (an image path) and
    /// DisplayName and takes the sub-nodes from Children. Name is the description shown in
    /// txtNewItem/txtOldItem; ArticleId is the tab index used in modes 3 and 4.
    /// </summary>
    public class PropertyNodeItem
    {
        public string DisplayName { get; set; }
        public string Name { get; set; }
        public string Icon { get; set; }
        public int ArticleId { get; set; }
        public List<PropertyNodeItem> Children { get; }

        public PropertyNodeItem()
        {
            Children = new List<PropertyNodeItem>();
        }
    }
}
