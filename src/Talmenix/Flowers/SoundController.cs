/*
 * Plays clips loaded from Resources at Sound/<folder>/<name> through two lazily created
 * AudioSources, one for effects and one for music. A missing clip logs an error and plays nothing.
 * Each source is rebuilt once Unity's null test reports it gone, for example after its object was
 * destroyed.
 */
using UnityEngine;

namespace Talmenix.Flowers
{
	/// <summary>
	/// 声音：音效、背景音乐，音频在 Resources/Sound/文件夹/名字
	/// </summary>
	public static class SoundController
	{
		static AudioSource yinXiao;
		static AudioSource backGroundMusic;

		//播放音效
		public static void PlayYinXiao(string name, float delay, bool oneShot)
		{
			PlaySound("YinXiao", name, delay, oneShot);
		}

		//播放背景音乐
		public static void PlayBackGroundMusic(string name, bool loop)
		{
			AudioClip clip = LoadClip("BackGroundMusic", name);
			if (clip == null)
			{
				return;
			}
			backGroundMusic = GetSource(backGroundMusic);
			backGroundMusic.clip = clip;
			backGroundMusic.loop = loop;
			backGroundMusic.PlayDelayed(0f);
		}

		public static void PlaySound(string folder, string name, float delay, bool oneShot)
		{
			AudioClip clip = LoadClip(folder, name);
			if (clip == null)
			{
				return;
			}
			yinXiao = GetSource(yinXiao);
			// One-shot clips can overlap on the shared source and ignore delay. Otherwise the clip
			// replaces the source's current clip and starts after delay seconds.
			if (oneShot)
			{
				yinXiao.PlayOneShot(clip);
			}
			else
			{
				yinXiao.clip = clip;
				yinXiao.loop = false;
				yinXiao.PlayDelayed(delay);
			}
		}

		static AudioClip LoadClip(string folder, string name)
		{
			AudioClip clip = Resources.Load<AudioClip>("Sound/" + folder + "/" + name);
			if (clip == null)
			{
				Debug.LogError(name + " 资源缺失");
			}
			return clip;
		}

		//换场景后声音物体被删除，重新生成
		static AudioSource GetSource(AudioSource source)
		{
			if (source == null)
			{
				source = new GameObject("SoundController").AddComponent<AudioSource>();
			}
			return source;
		}
	}
}
