using System.IO;
using UnityEngine;

public class CaptureTool
{
	/// <summary>
	/// Writes the camera's picture as a JPG under persistentDataPath and returns its path.
	/// </summary>
	public static string ShareTexture(tk2dCamera camera)
	{
		Texture2D picture = new Texture2D(camera.nativeResolutionWidth, camera.nativeResolutionHeight);
		string path = string.Format("{0}/ShareCapture.jpg", Application.persistentDataPath);
		File.WriteAllBytes(path, picture.EncodeToJPG());
		return path;
	}
}
