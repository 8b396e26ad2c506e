using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;

public class ImageDownloader : MonoBehaviour
{
    /// <summary>
    /// Cache shared by both load paths; entries are never removed, and a failed local load stores
    /// null here.
    /// </summary>
    public Dictionary<string, Texture2D> ImageDictionary = new Dictionary<string, Texture2D>();
	/// <summary>
	/// Only the first message registered for a URL is kept, because later registrations are
	/// skipped.
	/// </summary>
	public Dictionary<string, string> UrlToCallbackMessage = new Dictionary<string, string>();

    public delegate void OnImageDownCallback(string url);

    public static ImageDownloader Instance = null;

	private void Awake()
	{
        Instance = this;
	}
	
	#region helper function

	public void LoadImage(string url, UITexture headImg = null, OnImageDownCallback callbackFun = null)
	{
		if (string.IsNullOrEmpty(url))
		{
			return;
		}

		if(url.Contains("file://"))
		{
			LoadLocalImage(url, headImg, callbackFun);
		}	
		else
		{
			StartCoroutine(LoadImageCoroutine(url, headImg, callbackFun));
		}
	}

	public void LoadImage(string url, string callBackMessage)
	{
		if (!UrlToCallbackMessage.ContainsKey(url))
		{
			UrlToCallbackMessage.Add(url, callBackMessage);
		}
		
		// If the URL is already cached, the coroutine skips the download block, so no message is
		// broadcast.
		StartCoroutine(LoadImageCoroutine(url));
	}

	IEnumerator LoadImageCoroutine(string url, UITexture headImg = null, OnImageDownCallback callbackFun = null)
	{
		if (!ImageDictionary.ContainsKey(url))
		{
			WWW www = new WWW(url);		
			yield return www;
			
			if (string.IsNullOrEmpty(www.error))
			{
				// Checked again after the yield because another coroutine for the same URL may
				// have filled the entry, and Dictionary.Add throws on a duplicate key.
				if (!ImageDictionary.ContainsKey(url))
				{
                    string type = null;
                    www.responseHeaders.TryGetValue("CONTENT-TYPE",out type);

                    if (type == "image/gif")
                    {//加载gif图片
                        using (MemoryStream stream=new MemoryStream(www.bytes))
                        {
                            Texture2D tex= GifHelper.GifToTexture(stream, 0);
                            ImageDictionary.Add(url, tex);
                        }
                    }
                    else
                    {
                        ImageDictionary.Add(url,www.texture);
                    }
				}
				
				if (UrlToCallbackMessage.ContainsKey(url))
				{
					Messenger.Broadcast(UrlToCallbackMessage[url]);
				}
			}
		}
		
		// Also runs after a download error; the lookup then misses and the texture is left
		// unchanged, while the callback below still runs.
		if (headImg != null)
		{			
			GetHeadImgByUrl(headImg, url);
		}
		
		if (callbackFun != null)
		{
			callbackFun(url);
		}
	}

	///经实践Get到没有贴图会为空
    public bool GetHeadImgByUrl(UITexture headImg,string url)
	{
		Texture2D tex=null;
		// Returns false and leaves the texture untouched when the URL has no entry; a cached null
		// is still assigned.
		if(ImageDictionary.TryGetValue(url,out tex))
		{
			headImg.mainTexture = tex;
			return true;
		}
		return false;
	}

	void LoadLocalImage(string url, UITexture headImg = null, OnImageDownCallback callbackFun = null)
	{
		if (!ImageDictionary.ContainsKey(url))
		{
			string head = "file://";
			
			string tempUrl = url.Substring(head.Length);
			
			// Resources.Load returns null when the path is missing, and that null is cached.
			Texture2D tex = Resources.Load(tempUrl) as Texture2D;
			
			ImageDictionary.Add(url, tex);
		}
		
		if (headImg != null)
		{			
			GetHeadImgByUrl(headImg, url);
		}
		
		if (callbackFun != null)
		{
			callbackFun(url);
		}
	}
	#endregion
}
