/*
 * Holds word data in public fields that Unity serializes: thirteen string arrays, one per word
 * length from 3 to 15, plus five string lists.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class WordsScript : MonoBehaviour {

	/// <summary>
	/// Unity fills these arrays from Inspector data, and nothing here checks the word length given
	/// in each name.
	/// </summary>
	public string[] setOfWords3letters;
	public string[] setOfWords4letters;
	public string[] setOfWords5letters;
	public string[] setOfWords6letters;
	public string[] setOfWords7letters;
	public string[] setOfWords8letters;
	public string[] setOfWords9letters;
	public string[] setOfWords10letters;
	public string[] setOfWords11letters;
	public string[] setOfWords12letters;
	public string[] setOfWords13letters;
	public string[] setOfWords14letters;
	public string[] setOfWords15letters;

	/// <summary>
	/// Initialized empty so each list starts non-null.
	/// </summary>
	public List<string> wc1List = new List<string>();
	public List<string> wc2List = new List<string>();
	public List<string> wc3List = new List<string>();
	public List<string> wc4List = new List<string>();
	public List<string> wc5List = new List<string>();
}
