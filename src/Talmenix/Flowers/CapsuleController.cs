/*
 * Sends the attached navigation agent once, at start, toward the target's position at that moment.
 */
using UnityEngine;

namespace Talmenix.Flowers{
	public class CapsuleController : MonoBehaviour {

		public Transform target;
		private NavMeshAgent navAgent;

		void Start(){
			navAgent = GetComponent<NavMeshAgent>();
			navAgent.destination = target.position;
		}

		void Update () {
		
		}
	}
}
