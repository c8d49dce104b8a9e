/*
 * Kinds of UI element: None, Win, Dialog, Tips and Mask.
 */
using UnityEngine;

public enum MyUIType
{
    None,
    Win,
    Dialog,
    Tips,
    Mask,
}
