/*
 * Holds the tutorial's hand objects; the scene makes nine, Hand0 to Hand8, all hidden.
 */
using UnityEngine;

public class TutorialMenu : MonoBehaviour
{
	public GameObject[] hand;
}
