/*
 * Holds four unsigned 32-bit values named A, B and C and D.
 */
using UnityEngine;
using UnityEngine.UI;
using LitJson;

internal struct ABCDStruct
{
	public uint A;
	public uint B;
	public uint C;
	public uint D;
}
