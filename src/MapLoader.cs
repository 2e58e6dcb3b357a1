using UnityEngine;

/// <summary>
/// The level's map. In endless mode the camera asks for the next chunk as it nears mapEndPos.
/// </summary>
public class MapLoader : MonoBehaviour
{
	public static MapLoader instance;

	public float mapEndPos = 100f;

	public float chunkLength = 20f;

	private void Awake()
	{
		instance = this;
	}

	public void CreateEndlessMap()
	{
		// The chunk's art is a blank placeholder.
		GameObject chunk = new GameObject("EndlessChunk");
		chunk.transform.position = new Vector3(mapEndPos, 0f, 0f);
		mapEndPos += chunkLength;
	}
}
