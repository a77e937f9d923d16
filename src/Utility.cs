/*
 * Static helpers: binary deserialization, random integers with exclusions, joining audio clips end
 * to end, and sampling and measuring cubic Bezier curves. The path-based Combine loads clips from
 * Resources and hands them to the clip-based overload, and CalculateBezierLength walks the curve
 * through CalculateBezierPoint.
 */
using System.IO;
using UnityEngine;
using System.Runtime.Serialization.Formatters.Binary;
/// <summary>
/// 工具类
/// </summary>
public class Utility
{
    //将字节数组序列化成对象
    public static T Deserialize<T>(byte[] bytes)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        using (MemoryStream ms = new MemoryStream(bytes))
        {
            // The cast throws InvalidCastException if the stored object is not a T; the using
            // block disposes the stream either way.
            return (T)formatter.Deserialize(ms);
        }
    }

    /// <summary>
    /// 取随机数 取值范围 min - max
    /// </summary>
    /// <param name="min">最小值</param>
    /// <param name="max">最大值</param>
    /// <returns></returns>
    public static int Range(int min, int max, params int[] exclude)
    {
        int value = 0;
        while (true)
        {
            bool isValid = true;
            // Unity's integer Range excludes its upper bound, so max + 1 makes max reachable: min
            // 1, max 3, exclude 2 returns 1 or 3. Drawing repeats until the value is not excluded,
            // so at least one value in range must be allowed.
            value = UnityEngine.Random.Range(min, max + 1);
            foreach (int item in exclude)
            {
                if (value == item)
                {
                    isValid = false;
                    break;
                }
            }
            if (isValid)
            {
                break;
            }
        }
        return value;
    }

	public static AudioClip Combine(string clipName, params string[] paths)
    {
        if (paths == null || paths.Length == 0) { return null; }
        AudioClip[] clips = new AudioClip[paths.Length];
        for (int i = 0; i < paths.Length; i++)
        {
            // Missing clips are logged and left null in the array; the other overload skips nulls.
            clips[i] = Resources.Load<AudioClip>(paths[i]);
            if (clips[i] == null)
            {
                Debug.LogError(paths[i] + " 资源缺失");
            }
        }
        return Combine(clipName, clips);
    }

    /// <summary>
    /// 根据 clips 合并音频文件
    /// </summary>
    /// <param name="clips"></param>
    /// <returns></returns>
    public static AudioClip Combine(string clipName, params AudioClip[] clips)
    {
        if (clips == null || clips.Length == 0) { return null; }
        int length = 0, channels = 0, frequency = 0;
        for (int i = 0; i < clips.Length; i++)
        {
            if (clips[i] == null) { continue; }
            // Channels and frequency come from the last non-null clip; length counts interleaved
            // samples, samples times channels.
            channels = clips[i].channels;
            frequency = clips[i].frequency;
            length += clips[i].samples * clips[i].channels;
        }
        float[] data = new float[length];
        length = 0;
        for (int i = 0; i < clips.Length; i++)
        {
            if (clips[i] == null) { continue; }
            float[] buffer = new float[clips[i].samples * clips[i].channels];
            clips[i].GetData(buffer, 0);
            buffer.CopyTo(data, length);
            length += buffer.Length;
        }
        // Returns null when no clip contributed any data.
        if (length == 0) { return null; }
        // The output takes the clips' channels and frequency, which they are taken to share; for
        // 2000 stereo floats this gives 1000 frames.
        AudioClip result = AudioClip.Create(clipName, length / channels, channels, frequency, false,false);
        result.SetData(data, 0);
        return result;
    }


    /// <summary>
    /// 根据0 1 2 3来计算贝塞尔曲线上的点
    /// </summary>
    /// <param name="p0"></param>
    /// <param name="p1"></param>
    /// <param name="p2"></param>
    /// <param name="p3"></param>
    /// <param name="t"></param>
    /// <returns></returns>
    public static Vector3 CalculateBezierPoint(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, float t)
    {
        float tt = t * t;
        float ttt = tt * t;
        float oneMinusT = 1f - t;
        float oneMinusTT = oneMinusT * oneMinusT;
        float oneMinusTTT = oneMinusTT * oneMinusT;
        // Bernstein form of a cubic curve: t = 0 gives p0, t = 1 gives p3, and t = 0.5 weights the
        // points 0.125, 0.375, 0.375, 0.125.
        return oneMinusTTT * p0 + 3f * oneMinusTT * t * p1 + 3f * oneMinusT * tt * p2 + ttt * p3;
    }

    /// <summary>
    /// 计算贝塞尔曲线的总长度
    /// </summary>
    /// <param name="p0"></param>
    /// <param name="p1"></param>
    /// <param name="p2"></param>
    /// <param name="p3"></param>
    /// <param name="steps"></param>
    /// <returns></returns>
    public static float CalculateBezierLength(Vector3 p0, Vector3 p1, Vector3 p2, Vector3 p3, int steps = 16)
    {
        float length = 0f;
        Vector3 prePoint = p0;
        // Sums straight chords between steps + 1 sampled points, which never exceeds the true arc
        // length; steps of 0 or less skips the loop and returns 0.
        for (int i = 1; i <= steps; i++)
        {
            float t = 1f * i / steps;
            Vector3 newPoint = Utility.CalculateBezierPoint(p0, p1, p2, p3, t);
            length += Vector3.Distance(prePoint, newPoint);
            prePoint = newPoint;
        }
        return length;
    }
}
