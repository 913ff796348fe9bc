/*
 * Data shapes for the shop list: items with an id, each holding awards of number, ratio and
 * awardType.
 */
using System;
public class ItemInfoModel
{
    public ItemInfo[] itemsInfo { get; set; }
}
[Serializable]
public class ItemInfo
{
    public SlotAwads[] awards { get; set; }
    public int id { get; set; }
}
[Serializable]
public class SlotAwads
{
    public int number { get; set; }
    public int ratio { get; set; }
    public string awardType { get; set; }
}
