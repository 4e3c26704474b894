using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The word lists' other half: the words and their meanings come from the game's own word list,
/// Resources/Words.txt, one "WORD: meaning" a line, since GamePlay makes WordsScript with new and no
/// Inspector data reaches it.
/// </summary>
public partial class WordsScript {

	/// <summary>
	/// Each word's meaning, filled by CreateWordArray and read by ShowMeaning.
	/// </summary>
	public static Dictionary<string, string> meanings = new Dictionary<string, string>();

	public void CreateWordArray () {
		Dictionary<int, List<string>> byLength = new Dictionary<int, List<string>>();
		for (int n = 3; n <= 15; n++) {
			byLength [n] = new List<string>();
		}
		foreach (string line in Resources.Load<TextAsset>("Words").text.Split('\n')) {
			int colon = line.IndexOf(':');
			if (colon < 0) {
				continue;
			}
			string w = line.Substring(0, colon).Trim();
			meanings [w] = line.Substring(colon + 1).Trim();
			byLength [w.Length].Add(w);
		}
		setOfWords3letters = byLength [3].ToArray();
		setOfWords4letters = byLength [4].ToArray();
		setOfWords5letters = byLength [5].ToArray();
		setOfWords6letters = byLength [6].ToArray();
		setOfWords7letters = byLength [7].ToArray();
		setOfWords8letters = byLength [8].ToArray();
		setOfWords9letters = byLength [9].ToArray();
		setOfWords10letters = byLength [10].ToArray();
		setOfWords11letters = byLength [11].ToArray();
		setOfWords12letters = byLength [12].ToArray();
		setOfWords13letters = byLength [13].ToArray();
		setOfWords14letters = byLength [14].ToArray();
		setOfWords15letters = byLength [15].ToArray();
	}

	/// <summary>
	/// Sorts the words by complexity in length bands: wc1 three letters, wc2 four and five, wc3 six
	/// and seven, wc4 eight to ten, wc5 eleven to fifteen.
	/// </summary>
	public void WordComplexityList () {
		wc1List.AddRange(setOfWords3letters);
		wc2List.AddRange(setOfWords4letters);
		wc2List.AddRange(setOfWords5letters);
		wc3List.AddRange(setOfWords6letters);
		wc3List.AddRange(setOfWords7letters);
		wc4List.AddRange(setOfWords8letters);
		wc4List.AddRange(setOfWords9letters);
		wc4List.AddRange(setOfWords10letters);
		wc5List.AddRange(setOfWords11letters);
		wc5List.AddRange(setOfWords12letters);
		wc5List.AddRange(setOfWords13letters);
		wc5List.AddRange(setOfWords14letters);
		wc5List.AddRange(setOfWords15letters);
	}

	public string ReturnWordWc1 () {
		return wc1List [UnityEngine.Random.Range(0, wc1List.Count)];
	}

	public string ReturnWordWc2 () {
		return wc2List [UnityEngine.Random.Range(0, wc2List.Count)];
	}

	public string ReturnWordWc3 () {
		return wc3List [UnityEngine.Random.Range(0, wc3List.Count)];
	}

	public string ReturnWordWc4 () {
		return wc4List [UnityEngine.Random.Range(0, wc4List.Count)];
	}
}
