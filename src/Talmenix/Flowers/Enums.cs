/*
 * Defines the enumerations the flower scripts share: plot stages, seasons, need-box types, and
 * game, mission and seed-bar modes.
 */
namespace Talmenix.Flowers
{
	//地块状态
	public enum TuDiStage
	{
		/// <summary>
		/// Null is value 0, so a stage field that was never set reads Null.
		/// </summary>
		Null,
		Lock,
		Unlock,
		KongDi,
		ZhongZi,
		FaYa,
		HuaBao,
		KaiHua,
		CaiZhai,
		Die,
		DieNotAlive
	}

	//季节
	public enum SeasonState
	{
		Spring,
		Summer,
		Autumn,
		Winter
	}

	//需求框类型：水、阳光、拍子、铲子
	public enum RandomEventType
	{
		None,
		Shui,
		YangGuang,
		PaZi,
		ChanZi
	}

	//获得能量的事件
	public enum UserEventState
	{
		UnlockTuDiGet
	}

	//游戏模式
	public enum Game_States
	{
		Freedom,
		Tutorial_Plant,
		Tutorial_Freedom
	}

	//任务阶段
	public enum MissionStates
	{
		DailyAndNPC,
		DailyAndNPC_2
	}

	//种子UI是否显示
	public enum ZhongZiUIType
	{
		Hidden,
		Show
	}

	//笨熊的状态
	public enum BenXiongState
	{
	}
}
