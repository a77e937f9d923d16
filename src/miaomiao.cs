/*
 * Sends the agent through six preset points in random order. No point repeats until all six have
 * been visited, and a new point is picked each time the current one is reached.
 */
using UnityEngine;
using System.Collections;
using System;

public class miaomiao : MonoBehaviour {

		private NavMeshAgent navAgent;
		private Animator animator;

		public Transform[] RandomPos;	

		private Hashtable wentPos;		

		private AnimatorStateInfo stateInfo;

		void Start(){

			navAgent = GetComponent<NavMeshAgent>();

			animator = GetComponent<Animator>();

			wentPos = new Hashtable();

			// RandomPos needs at least six entries, because indices 0 to 5 are drawn.
			navAgent.SetDestination(RandomPos[RandomValue(0,6,wentPos)].position);

		}

		void Update () {
		
		}

		private int RandomValue(int minInt,int maxInt,Hashtable ht){

			int rd = 0;			
			
			long tick = DateTime.Now.Ticks;
			// A new generator is seeded from the clock ticks on each call.
			System.Random ran = new System.Random((int)(tick & 0xffffffffL) | (int)(tick >> 32));
			
			// Once every value in range is used, the record resets, e.g. after six picks from
			// 0..6.
			if (ht.Count >=maxInt) { ht.Clear(); }
			
			while(true){

				rd = ran.Next(minInt, maxInt);	
				if(!ht.ContainsValue(rd))
				{

					ht.Add(rd,rd);
					break;
				}
			}

		return rd;
		
	}

	private void OnAnimatorMove(){

		if(animator != null){

			stateInfo = animator.GetCurrentAnimatorStateInfo(0);

			// Within 0.1 of the current point, head to another unvisited one; a path still being
			// worked out reads 0 and is not an arrival.
			if(!navAgent.pathPending && navAgent.remainingDistance < 0.1f){

				navAgent.SetDestination(RandomPos[RandomValue(0,6,wentPos)].position);

			}

		}

	}

}
