/*
 * Tree implementations expose one parameterless InitTree call and nothing else.
 */
namespace UFIDA.U8.ECE.UTU.Client.UI.Controls.Tree
{
    public interface IUTUGroupTree
    {
        void InitTree();
    }
}
