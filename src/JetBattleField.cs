/*
 * Plain data for a level: map size and a flat list of slots, each holding grid position, hp,
 * damage, feature kinds as ints and split-piece arms.
 */
using System.Collections.Generic;

public class BattleFieldData
{
    public int mapX;
    public int mapY;
    public List<SlotData> allSlots = new List<SlotData>();
}

public class SlotData
{
    public int slotType;
    public int row;
    public int col;
    public int hp;
    public int damage;
    public int propType;
    public int pipeType;
    public int bombType;
    public List<int> splitPiece = new List<int>();

    public SlotData()
    {
        hp = 0;
        damage = 0;
        propType = 0;
        pipeType = 0;
        bombType = 0;
    }   
}
