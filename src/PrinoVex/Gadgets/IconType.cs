/*
 * Names four icon kinds, numbered zero to three from ERROR.
 */
using System.Windows.Forms;

namespace PrinoVex.Gadgets
{
    public enum IconType
    {
	    ERROR       = 0 ,
	    WARNING     ,
	    INFORMATION ,
	    QUESTION
    }
}
