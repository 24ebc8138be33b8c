using UnityEngine;
using DevilMaker2D;

public class Character : Unit
{
	//// 기본 색 (특수 공격이 아닐 때 모자 색)
	public Color BaseColor = Color.white;

	//// 모자를 쓰고 있는지
	public bool IsHat;

	public bool IsDirectionLeft;
}
