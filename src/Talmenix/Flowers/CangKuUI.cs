/*
 * Drives the warehouse screen from CangKuCamera's events. The panel hides while the camera moves
 * and returns when it arrives, and FlowerCount shows only for a value of 1. Start subscribes, so
 * CangKuCamera.Instance must exist by then. ShowFlowerSummary shows a sprite named after the
 * tapped flower.
 */
using UnityEngine;

namespace Talmenix.Flowers
{
	public class CangKuUI : Singleton<CangKuUI>
	{
		public System.Action ExistFangDaJingEvent;
		public GameObject TextCamera;
		public GameObject EnergyCamera;
		public GameObject Panel;//仓库界面
		public GameObject FlowerCount;//花朵数量
		public UISprite FlowerSummary;//花朵简介

		void Start()
		{
			CangKuCamera.Instance.CameraMovingEvent += HandleCameraMoving;
			CangKuCamera.Instance.CameraArriveTargetEvent += HandleCameraArrive;
			CangKuCamera.Instance.ShowOrHideFlowerCountEvent += HandleFlowerCount;
		}

		//镜头移动时隐藏界面
		void HandleCameraMoving(int type)
		{
			Panel.SetActive(false);
		}

		void HandleCameraArrive(int type)
		{
			Panel.SetActive(true);
		}

		//0隐藏花朵数量，1显示
		void HandleFlowerCount(int type)
		{
			FlowerCount.SetActive(type == 1);
		}

		//显示花朵简介
		public void ShowFlowerSummary(GameObject flower)
		{
			FlowerSummary.spriteName = flower.name;
			FlowerSummary.gameObject.SetActive(true);
		}
	}
}
