/*
 * Holds the quit prompt and the yes/no labels for eight languages, and copies one set into quit,
 * yes and no when changeString is called. Until that first call the three current strings stay
 * empty.
 */
using UnityEngine;
using System.Collections.Generic;

//多语言定义在plist或者xml中，无法在UnityWebPlayer中读取，只能在代码中定义，这里把支持的8国语言写好以方便使用
public class I18n
{
	static Dictionary<string, int> fm;
	
	//在当前语言下的字符串资源
	public static string quit = string.Empty;
	public static string yes = string.Empty;
	public static string no = string.Empty;
	//8国语言
	public static string quitZh = "确定要退出吗？";
	public static string yesZh = "是";
	public static string noZh = "否";
	
	public static string quitZht = "確定要退出嗎?";
	public static string yesZht = "是";
	public static string noZht = "否";
	
	public static string quitEn = "Are you sure you want to quit?";
	public static string yesEn = "Yes";
	public static string noEn = "No";
	
	public static string quitFr = "Voulez-vous quitter?";
	public static string yesFr = "Oui";
	public static string noFr = "Non";
	
	public static string quitKo = "프로그램을 종료하시겠습니까?";
	public static string yesKo = "예";
	public static string noKo = "아니오";
	
	public static string quitRu = "Are you sure you want to quit?";
	public static string yesRu = "Yes";
	public static string noRu = "No";
	
	public static string quitJa = "終了しますか?";
	public static string yesJa = "はい";
	public static string noJa = "いいえ";
	
	public static string quitPt = "Tem a certeza que quer sair?";
	public static string yesPt = "Sim";
	public static string noPt = "Não";
	
	/// <summary>
	/// Any code not listed, including null, falls to the default label shared with "en", so
	/// changeString("de") sets the English strings; the position of default among the cases has no
	/// effect on matching.
	/// </summary>
	public static void changeString(string language)
	{
		switch (language) 
		{
		case "zh":
			quit = quitZh;
			yes = yesZh;
			no = noZh;
			break;
		case "zht":
			quit = quitZht;
			yes = yesZht;
			no = noZht;
			break;
		case "pt":
			quit = quitPt;
			yes = yesPt;
			no = noPt;
			break;
		case "en":
		default:
			quit = quitEn;
			yes = yesEn;
			no = noEn;
			break;
		case "fr":
			quit = quitFr;
			yes = yesFr;
			no = noFr;
			break;
		case "ja":
			quit = quitJa;
			yes = yesJa;
			no = noJa;
			break;
		case "ko":
			quit = quitKo;
			yes = yesKo;
			no = noKo;
			break;
		case "ru":
			quit = quitRu;
			yes = yesRu;
			no = noRu;
			break;
		}
	}
}
