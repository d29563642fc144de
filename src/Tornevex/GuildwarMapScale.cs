/*
 * Unity component for the guild war map whose ZoomIn and ZoomOut calls only write a log line and
 * leave the map's scale unchanged.
 */
using UnityEngine;
using UnityEngine.UI;
namespace Tornevex
{
	public class GuildwarMapScale :MonoBehaviour
	{
		// Use this for initialization
		void Start ()
		{
			
		}

		public void ZoomOut ()
		{
			Debuger.Log (" ZoomOut ~~~~~~~~~~~~~~");
		}

		public void ZoomIn ()
		{
			Debuger.Log (" ZoomIn ~~~~~~~~~~~~~~");
		}
	}
}
