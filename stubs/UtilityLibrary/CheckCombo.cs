// Stand-in for the outside control library UtilityLibrary, whose CheckCombo (a combo box that drops
// down a tree of check boxes) 028's patch list holds. A plain stand-in: a combo box that keeps the
// tree, and its image list, that the caller fills.
using System.Windows.Forms;

namespace UtilityLibrary.Combos
{
    public class CheckCombo : ComboBox
    {
        private readonly TreeView _treeDropDown = new TreeView { CheckBoxes = true };

        public ImageList TreeImageList
        {
            get { return _treeDropDown.ImageList; }
            set { _treeDropDown.ImageList = value; }
        }

        public TreeView TreeDropDown
        {
            get { return _treeDropDown; }
        }
    }
}
