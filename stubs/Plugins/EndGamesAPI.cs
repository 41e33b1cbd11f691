// Stand-in for the studio's news server and its EndGamesAPI client, which can't be had.
// News items are read from the text file named by the NEWS_FILE environment variable,
// one item a line (blank lines skipped). A missing variable or file gives no items.
using UnityEngine;
using System;
using System.Collections.Generic;
using System.IO;

namespace EndGamesAPIModels
{
	public class NewsItem
	{
		public string Body;
	}
}

public class EndGamesAPI : MonoBehaviour
{
	void Awake()
	{
		Messenger<List<EndGamesAPIModels.NewsItem>>.AddListener(gameObject, "EndAPI:GetAllNews", OnGetAllNews);
	}

	void Start()
	{
		Messenger.BroadcastToAllListeners("EndAPI:LoadNewsComplete");
	}

	// Fills the list passed by reference (created if null) with the file's items.
	void OnGetAllNews(ref List<EndGamesAPIModels.NewsItem> news)
	{
		if (news == null) { news = new List<EndGamesAPIModels.NewsItem>(); }
		string path = Environment.GetEnvironmentVariable("NEWS_FILE");
		if (string.IsNullOrEmpty(path) || !File.Exists(path)) { return; }
		foreach (string line in File.ReadAllLines(path))
		{
			if (line.Trim().Length == 0) { continue; }
			EndGamesAPIModels.NewsItem item = new EndGamesAPIModels.NewsItem();
			item.Body = line;
			news.Add(item);
		}
	}
}
