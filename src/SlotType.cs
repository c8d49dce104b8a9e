/*
 * What occupies a board slot: several bomb kinds, blank, barrier, or pipe.
 */
using UnityEngine;

public enum SlotType{
    None,OriginBomb,FatalBomb,Blank,Barrier,Pipe,PropBomb,SplitBomb
}
