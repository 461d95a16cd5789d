using UnityEngine;
using System.IO;

public class SaveLoadPhoto : MonoBehaviour
{
	public GameObject MyPhoto;
	public TextMesh MyName;
	
	void Awake()
	{
		if(File.Exists(Application.persistentDataPath +"/Photo.png"))
        {
               LoadPhoto();
        }
        else
        {
               Debug.Log("File Not Exits");
        }
		string str=null;
		// A missing or empty name falls back to "Guest".
		PRIDALIN.PlayerPrefsX.GetString("UserName",out str);
		if(str==string.Empty || str==null)
		{
			MyName.text ="Guest";
		}
		else
		{
        	MyName.text =str;
		}
	}

	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	void SavePhoto()
	{
		// The cast needs the material's main texture to be a readable Texture2D, or EncodeToPNG
		// cannot run.
		Texture2D photo = (Texture2D)MyPhoto.GetComponent<Renderer>().material.mainTexture;
		// FileMode.Create overwrites the saved photo each time. The PNG is made first, so a texture
		// that cannot be encoded leaves the saved photo and no open file behind.
		byte[] png = photo.EncodeToPNG();
		FileStream fileSave = new FileStream(Application.persistentDataPath +"/Photo.png",FileMode.Create);
		BinaryWriter writer = new BinaryWriter(fileSave);
		writer.Write(png);
		writer.Flush();
		writer.Close();
	}
	void LoadPhoto()
	{
		if(File.Exists(Application.persistentDataPath +"/Photo.png"))
        {
			// The 10x10 size is temporary; LoadImage resizes the texture to match the PNG.
			Texture2D BallImagefile = new Texture2D(10, 10);
			byte[] Bytes = File.ReadAllBytes (Application.persistentDataPath + "/Photo.png");
			BallImagefile.LoadImage (Bytes);
			MyPhoto.GetComponent<Renderer>().material.mainTexture = BallImagefile;
			Debug.Log (BallImagefile.name);
        }
	}
}
