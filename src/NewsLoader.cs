/*
 * Collects news bodies after the "EndAPI:LoadNewsComplete" message, word-wraps each one into
 * m_NewsList and shows an entry in m_NewsText. OnEnable registers the handler, which then pulls
 * the items through a ref broadcast. newsIdx is the cursor that the previous and next methods move
 * with wraparound.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class NewsLoader : MonoBehaviour
{
	public GUIText m_NewsText;
	public ArrayList m_NewsList = new ArrayList();
	private int newsIdx = 0;
	
	void OnEnable()
	{
		Messenger.AddListener(gameObject, "EndAPI:LoadNewsComplete", OnNewsLoaded);
	}
	
	void OnNewsLoaded()
	{
		List<EndGamesAPIModels.NewsItem> newsItems = null;
		// newsItems stays null unless a listener fills it through the ref argument, and null skips
		// every update.
		Messenger<List<EndGamesAPIModels.NewsItem>>.BroadcastToAllListeners("EndAPI:GetAllNews", ref newsItems);
		
		if (newsItems != null)
		{
			if (newsItems.Count > 0)
			{
				foreach (EndGamesAPIModels.NewsItem item in newsItems)
				{
					string news = FormatString(item.Body);
					m_NewsList.Add(news);
				}
			}
			else
			{
				string news = FormatString("Check back later for the latest from SelleVik and Sample Studios!");
				m_NewsList.Add(news);
			}
			
			m_NewsText.text = m_NewsList[0] as string;
		}
	}
	
	public string FormatString(string s)
	{
		char[] delimiters = new char[] { ' ' };
		string[] words = s.Split(delimiters);
		string output = string.Empty;
		
		int newLineIndex = 0;
		for (int i = 0; i < words.Length; i++)
		{
			// The budget counts the leading space: after " Check", newLineIndex is 6, so a
			// 19-letter word still fits (6+19+1=26).
			if (newLineIndex + words[i].Length + 1 <= 26) // 26 maximum length for news
			{
				output += (" " + words[i]);
				newLineIndex += (words[i].Length + 1);
			}
			else
			{
				output += ("\n" + words[i]);
				// A wrapped line starts without a space, so only the word length counts.
				newLineIndex = words[i].Length;
			}
		}
		
		return output.Remove(0, 1); //cut off extra space
	}
	void AssignPreviousNews()
	{
		newsIdx = (newsIdx - 1 < 0 ? m_NewsList.Count - 1 : newsIdx - 1);
		m_NewsText.text = m_NewsList[newsIdx] as string;
	}
	void AssignNextNews()
	{
		// Wraps from the last entry back to 0, while the previous method wraps from 0 to the last.
		newsIdx = (newsIdx + 1 >= m_NewsList.Count ? 0 : newsIdx + 1);
		m_NewsText.text = m_NewsList[newsIdx] as string;
	}
}
