/*
 * Plain data holder, not a component, for one distant background layer.
 */
using UnityEngine;

/**
 * 远景层数据
 */

public class BattleFarLayer {
	public Transform map;
	public float moveScaleX = 0f;	//本地图跟随mainMap的x实际移动偏移
	public float moveScaleY = 0f;	//本地图跟随mainMap的y实际移动偏移
}
