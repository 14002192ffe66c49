/*
 * Treasure-hunt notifications numbered 0 to 6, from ScoreChange to PersonalLogChange.
 */
namespace MU.Define
{
    public enum EM_FindTreasureEventType
    {
        ScoreChange,
        CountChange,
        FindTreasureResult,
        ExchangeResult,
        LogChange,
        WarehouseItemChange,
        PersonalLogChange,
    }
}
