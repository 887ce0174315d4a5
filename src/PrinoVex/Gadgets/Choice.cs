/*
 * Names answer options; YESNO is zero, so default(Choice) is YESNO.
 */
namespace PrinoVex.Gadgets
{
    public enum Choice
    {
        YESNO = 0 ,
	    YES       ,
	    NO        ,
	    OK
    }
}
