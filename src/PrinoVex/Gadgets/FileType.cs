/*
 * Lists file types; PDF is the only member, numbered zero.
 */
namespace PrinoVex.Gadgets
{
    public enum FileType { PDF }

}
