/*
 * Three billboard rendering choices; Normal is the default value zero.
 */
using UnityEngine;

public enum RenderBillBoardType
{
	Normal,
	Horizontal,
	Vertical,
}
