/*
 * Holds the index that selection triggers read from a SelectBox collider.
 */
using UnityEngine;

public class TrackIndex : MonoBehaviour {

	public int m_Index;

}
