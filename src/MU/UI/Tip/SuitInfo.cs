namespace MU.UI.Tip
{
    /// <summary>
    /// One tier of a suit as an equip tip lists it: the tier's "pieces:attributes" text from
    /// q_attribute, whether the worn pieces reach it, and whether any piece is worn.
    /// </summary>
    public class SuitInfo
    {
        public string V_Attr;
        public bool V_IsActive;
        public bool V_HasPiece;

        public SuitInfo(string pAttr, bool pIsActive, bool pHasPiece)
        {
            V_Attr = pAttr;
            V_IsActive = pIsActive;
            V_HasPiece = pHasPiece;
        }
    }
}
