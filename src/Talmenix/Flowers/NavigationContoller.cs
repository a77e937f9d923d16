/*
 * Keeps a NavMeshAgent wandering: once no path is pending and it is within 0.1 of its goal, it
 * heads for a new point offset on x and z by StartRandomValue..EndRandomValue from where it
 * started.
 */
using UnityEngine;

namespace Talmenix.Flowers
{
	public class NavigationContoller : MonoBehaviour
	{
		public float StartRandomValue;
		public float EndRandomValue;
		private NavMeshAgent navAgent;
		private Vector3 startPos;

		void Start()
		{
			navAgent = GetComponent<NavMeshAgent>();
			startPos = transform.position;
		}

		//到达后，在起点附近随机选下一个目的地
		void Update()
		{
			if (!navAgent.pathPending && navAgent.remainingDistance < 0.1f)
			{
				navAgent.SetDestination(startPos + new Vector3(Random.Range(StartRandomValue, EndRandomValue), 0, Random.Range(StartRandomValue, EndRandomValue)));
			}
		}
	}
}
