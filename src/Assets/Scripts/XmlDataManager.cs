/*
 * Loads seven lists from XML text assets in the Resources folder XmlFile and keeps them in public
 * fields that other scripts read directly. initList creates each list and fills it with one
 * loader. Every loader parses its asset into an XmlDocument and reads the string children of the
 * root, or of each array element under it. Values stay strings, except in the impassable-chip and
 * background lists, which parse fixed positions with int.Parse. The lists stay empty until
 * initList runs, which MyAppCommon does in Awake.
 */
using UnityEngine;
using System.Xml;
using System.Collections.Generic;

using System.IO;

// [xmlファイル]
public class XmlDataManager {
    // 通行禁止マップチップ一覧
	public List<List<int>> move_map_list;
    // 吹き出し文字一覧
    public List<List<List<string>>> speak_text_list;
	// 物語文字一覧
	public List<List<string>> story_text_list;
    // ステージ一覧
    public List<string> stage_title_list;
    // ステージ時間一覧
    public List<string> stage_time_list;
    // ヒント文字一覧
	public List<string> hint_list;
	// 背景群一覧
	public List<List<int>> back_img_list;
	
    // コンストラクタ
    public XmlDataManager() {
    }
    // リスト作成
    public void initList() {
        // 通行禁止マップチップ一覧
        move_map_list = new List<List<int>>();
		// Each list is created just before its loader runs, because the loaders Add to the field
		// rather than assign it.
		createMoveMapList();
        // 吹き出し文字一覧
        speak_text_list = new List<List<List<string>>>();
        createSpeakTextList();
		// 物語文字一覧
		story_text_list = new List<List<string>>();
		createStoryTextList();
        // ステージ一覧
        stage_title_list = new List<string>();
        createStageTitleList();
        // ステージ時間一覧
        stage_time_list = new List<string>();
        createStageTimeList();
        // ヒント文字一覧
		hint_list = new List<string>();
		createHintList();
		// 背景群一覧
		back_img_list = new List<List<int>>();
		createBackImgList();
    }
    // 通行禁止マップチップ一覧
    private void createMoveMapList() {
		string xmlpath = "XmlFile/MoveMapList";
		// リソースフォルダからxmlフィルを読み込む
		TextAsset tA = (TextAsset)Resources.Load(xmlpath);

		// テキストデータをstringReaderクラス取得
		XmlTextReader xmltr = new XmlTextReader(new StringReader(tA.text));
		// Setting XmlResolver to null stops the reader from resolving external entities or DTDs
		// while the asset is parsed.
		xmltr.XmlResolver = null;
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.Load(xmltr);

		// ルート要素を取得
		XmlElement root = xmlDoc.DocumentElement;
		// SelectNodes with a bare element name matches only direct children of the root, so nested
		// or differently named elements are skipped.
		XmlNodeList arrayNodes = root.SelectNodes("array");
		foreach (XmlNode child_node in arrayNodes) {
			XmlNodeList stringNodes = child_node.SelectNodes("string");
			List<int> _list = new List<int>();
			// Each array yields exactly its first three string values as ints; for example, three
			// strings "3", "0", "1" become [3, 0, 1]. Extra strings are ignored. Fewer than three
			// strings, or non-numeric text, makes the load throw.
			_list.Add(int.Parse(stringNodes.Item(0).InnerText));
			_list.Add(int.Parse(stringNodes.Item(1).InnerText));
			_list.Add(int.Parse(stringNodes.Item(2).InnerText));
			move_map_list.Add(_list);
		}
    }
    // 吹き出し文字一覧
    private void createSpeakTextList() {
		string xmlpath = "XmlFile/SpeakTextList";
		// リソースフォルダからxmlフィルを読み込む
		TextAsset tA = (TextAsset)Resources.Load(xmlpath);

		// テキストデータをstringReaderクラス取得
		XmlTextReader xmltr = new XmlTextReader(new StringReader(tA.text));
		xmltr.XmlResolver = null;
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.Load(xmltr);

		// ルート要素を取得
		XmlElement root = xmlDoc.DocumentElement;
		XmlNodeList arrayNodes = root.SelectNodes("array");
		// Speak text is three levels deep: root arrays, the arrays inside each, then their
		// strings. So speak_text_list[a][b][c] is the c-th string of the b-th inner array of the
		// a-th root array.
		foreach (XmlNode child_node in arrayNodes) {
			XmlNodeList array2Nodes = child_node.SelectNodes("array");
			List<List<string>> _list = new List<List<string>>();
			foreach (XmlNode child_node2 in array2Nodes) {
				XmlNodeList stringNodes = child_node2.SelectNodes("string");
				List<string> _list2 = new List<string>();
				foreach (XmlNode child_node3 in stringNodes) {
					_list2.Add(child_node3.InnerText);
				}
				_list.Add(_list2);
			}
			speak_text_list.Add(_list);
		}
    }
    // 物語文字一覧
    private void createStoryTextList() {
		string xmlpath = "XmlFile/StoryTextList";
		// リソースフォルダからxmlフィルを読み込む
		TextAsset tA = (TextAsset)Resources.Load(xmlpath);

		// テキストデータをstringReaderクラス取得
		XmlTextReader xmltr = new XmlTextReader(new StringReader(tA.text));
		xmltr.XmlResolver = null;
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.Load(xmltr);

		// ルート要素を取得
		XmlElement root = xmlDoc.DocumentElement;
		XmlNodeList arrayNodes = root.SelectNodes("array");
		// Each root array becomes one story, in document order. StoryTextSceneCommon reads entries
		// 0 to 2 as story numbers 1 to 3.
		foreach (XmlNode child_node in arrayNodes) {
			XmlNodeList stringNodes = child_node.SelectNodes("string");
			List<string> _list = new List<string>();
			foreach (XmlNode child_node2 in stringNodes) {
				_list.Add(child_node2.InnerText);
			}
			story_text_list.Add(_list);
		}
    }
    // ステージ一覧
    private void createStageTitleList() {
		string xmlpath = "XmlFile/StageTitleList";
		// リソースフォルダからxmlフィルを読み込む
		TextAsset tA = (TextAsset)Resources.Load(xmlpath);

		// テキストデータをstringReaderクラス取得
		XmlTextReader xmltr = new XmlTextReader(new StringReader(tA.text));
		xmltr.XmlResolver = null;
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.Load(xmltr);

		// ルート要素を取得
		XmlElement root = xmlDoc.DocumentElement;
		// Titles are kept in document order, so the n-th string is the title of stage n, read at
		// index n - 1.
		XmlNodeList stringNodes = root.SelectNodes("string");
		foreach (XmlNode child_node in stringNodes) {
			stage_title_list.Add(child_node.InnerText);
		}
    }
    // ステージ時間一覧
    private void createStageTimeList() {
		string xmlpath = "XmlFile/StageTimeList";
		// リソースフォルダからxmlフィルを読み込む
		TextAsset tA = (TextAsset)Resources.Load(xmlpath);

		// テキストデータをstringReaderクラス取得
		XmlTextReader xmltr = new XmlTextReader(new StringReader(tA.text));
		xmltr.XmlResolver = null;
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.Load(xmltr);

		// ルート要素を取得
		XmlElement root = xmlDoc.DocumentElement;
		// Time texts follow the same order and are read by map number minus one.
		XmlNodeList stringNodes = root.SelectNodes("string");
		foreach (XmlNode child_node in stringNodes) {
			stage_time_list.Add(child_node.InnerText);
		}
    }
    // ヒント文字一覧
    private void createHintList() {
		string xmlpath = "XmlFile/HintList";
		// リソースフォルダからxmlフィルを読み込む
		TextAsset tA = (TextAsset)Resources.Load(xmlpath);

		// テキストデータをstringReaderクラス取得
		XmlTextReader xmltr = new XmlTextReader(new StringReader(tA.text));
		xmltr.XmlResolver = null;
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.Load(xmltr);

		// ルート要素を取得
		XmlElement root = xmlDoc.DocumentElement;
		XmlNodeList stringNodes = root.SelectNodes("string");
		foreach (XmlNode child_node in stringNodes) {
			hint_list.Add(child_node.InnerText);
		}
	}
	// 背景群一覧
	private void createBackImgList() {
		string xmlpath = "XmlFile/BackImgList";
		// リソースフォルダからxmlフィルを読み込む
		TextAsset tA = (TextAsset)Resources.Load(xmlpath);

		// テキストデータをstringReaderクラス取得
		XmlTextReader xmltr = new XmlTextReader(new StringReader(tA.text));
		xmltr.XmlResolver = null;
		XmlDocument xmlDoc = new XmlDocument();
		xmlDoc.Load(xmltr);

		// ルート要素を取得
		XmlElement root = xmlDoc.DocumentElement;
		XmlNodeList arrayNodes = root.SelectNodes("array");
		foreach (XmlNode child_node in arrayNodes) {
			XmlNodeList stringNodes = child_node.SelectNodes("string");
			List<int> _list = new List<int>();
			// Each background entry keeps only the first two strings of its array, parsed as ints.
			_list.Add(int.Parse(stringNodes.Item(0).InnerText));
			_list.Add(int.Parse(stringNodes.Item(1).InnerText));
			back_img_list.Add(_list);
		}
	}
}
