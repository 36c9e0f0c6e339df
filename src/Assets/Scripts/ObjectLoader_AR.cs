/*
 * Each frame checks the image targets in array order and acts on the first one seen. It moves the
 * shared tree under that target and starts or resumes the tree's controller. When no target is
 * seen, it stops the controller and shows the scan hint. lastMarkerIndex separates a newly found
 * marker, which gets full setup, from one still tracked, which only resumes.
 */
using UnityEngine;
using Vuforia;

public class ObjectLoader_AR : MonoBehaviour {


	[SerializeField] ImageTargetBehaviour[] imgTargets;
	[SerializeField] GameObject loadedObject;

	[SerializeField] GameObject scanHelp;
	
	/// <summary>
	/// -1 means no marker, so the next target found always goes through full setup.
	/// </summary>
	int lastMarkerIndex = -1;
	
	bool ScanMarkerStatus(int index)
	{
		return ((imgTargets[index].CurrentStatus == TrackableBehaviour.Status.TRACKED)
		        || (imgTargets[index].CurrentStatus == TrackableBehaviour.Status.DETECTED)
		        || (imgTargets[index].CurrentStatus == TrackableBehaviour.Status.EXTENDED_TRACKED));
	}
	
	void PositionObject(int i)
	{
		if(lastMarkerIndex == i)
		{
            loadedObject.GetComponent<ChristmasTreeController>().ResumeController();

			scanHelp.SetActive(false);
		}
		else
		{
			loadedObject.transform.SetParent(imgTargets[i].transform);

			imgTargets[i].GetComponent<DefaultTrackableEventHandler>().OnTrackingFound();

            loadedObject.GetComponent<ChristmasTreeController>().StartController(i);

			scanHelp.SetActive(false);
			lastMarkerIndex = i;
            
		}
		
	}
	
	
	void Update () {
		
		
		for(int i = 0;i< imgTargets.Length;i++)
		{
			if(ScanMarkerStatus(i))
			{
				PositionObject(i);
				return;
			}
			
		}


        loadedObject.GetComponent<ChristmasTreeController>().StopController();
		lastMarkerIndex = -1;
		
		scanHelp.SetActive(true);
		

		
	}
}
