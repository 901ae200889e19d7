/*
 * Checks and masks blocked words in user text and validates names and passwords. The static
 * constructor loads two word lists from the configs "BadWords" and "BadWords2", split on '、'. Each
 * list is joined into one case-insensitive alternation regex, built and cached on first use.
 * ConvertToFilterWords replaces matches with "***". Optionally it first strips English letters and
 * punctuation, so that splitting a word with symbols does not avoid a match.
 */
using System.Text;
using System.Text.RegularExpressions;
using SelleRia;

public class SenesitiveWord
{
	private const string CHINESESTR = @"[一-龥]";
	private const string ENGLISHCHAR = @"[A-Za-z]";
	/// <summary>
	/// Matches whole strings made of at least one letter, digit or character in the 一-龥 range.
	/// </summary>
	private const string CHAR_NUM = @"^[A-Za-z0-9一-龥]+$";
	/// <summary>
	/// Passwords are 8 to 15 characters with at least one letter and one digit. For example
	/// "abcdefgh" fails for lack of a digit, while "abc12345" passes.
	/// </summary>
	private const string PASSWORD = @"^(?![^a-zA-Z]+$)(?!\D+$).{8,15}$";

	private const string HAVESPACE_SPECIALSTR =
		@"[\s\^\[\]\-*×――()$%~!@#$…&%￥—+=<>《》!！??？:：•`·、。，,;；""‘’“”≤]";
	private const string NOTHAVESPACE_SPECIALSTR =
		@"[\^\[\]\-*×――()$%~!@#$…&%￥—+=<>《》!！??？:：•`·、。，,;；""‘’“”≤]";
	private const string SPACESTR = @"\s";

	private static Regex reg_word;
	private static Regex reg_word2;
	private static Regex petName_Word;
	private static Regex passWord_Word;

	#region 非法词从数据库里读取
	private static readonly string[] DataBaseBlockWords;
	private static readonly string[] DataBaseBlockWords2;

	static SenesitiveWord ()
	{
		DataBaseBlockWords = GetDataBaseBlockWords("BadWords");
		DataBaseBlockWords2 = GetDataBaseBlockWords("BadWords2");
	}

	private static string[] GetDataBaseBlockWords(string fileName)
	{
		string badWords = FileTool.ReadConfigByUnity(fileName, string.Empty);
		// Trimmed before splitting; empty entries, such as those left by doubled separators, are
		// skipped in GetPattern.
		string[] words = badWords.Trim().Split(new char[] {'、'});

		return words;
	}

	#endregion 非法词从数据库里读取

	// 先把所有非法词表取出来
	// 提供方法去匹配
	// 如果如果是匹配上需要过滤的词汇，就进行过滤
	// 先要一个一个的拼接非法词表
	private static string GetPattern(string[] words)
	{
		StringBuilder pattern = new StringBuilder();
		// "我们的枪没子弹啦" "我们的枪没子弹了"

		foreach (var item in words)
		{
			if(item.Length == 0)
				continue;

			// "我们的枪没子弹啦|我们的枪没子弹了"
			pattern.AppendFormat("|{0}", item);
		}

		// Trace: ["a", "", "b"] builds "|a|b", and removing the first character gives "a|b".
		if (pattern.Length > 0)
			pattern.Remove(0, 1); // 删除第一个'|'

		return pattern.ToString();
	}

	private static Regex GetRegex()
	{
		// Built once; the word list is fixed after the static constructor, so the cached regex
		// never goes stale.
		if (reg_word == null)
			reg_word = new Regex(GetPattern(DataBaseBlockWords), RegexOptions.IgnoreCase | RegexOptions.Singleline); // 缓存提高效率
	
		return reg_word;
	}

	/// <summary>
	/// 对不可能是偶然出现的非法词，直接过滤
	/// </summary>
	/// <returns></returns>
	private static Regex GetRegex2()
	{
		if (reg_word2 == null)
			reg_word2 = new Regex(GetPattern(DataBaseBlockWords2), RegexOptions.IgnoreCase | RegexOptions.Singleline); // 缓存提高效率

		return reg_word2;
	}

	/// <summary>
	/// 匹配公会和宠物名
	/// </summary>
	/// <returns></returns>
	private static Regex GetPetNameRegex()
	{
		if (petName_Word == null)
			petName_Word = new Regex(CHAR_NUM, RegexOptions.IgnoreCase | RegexOptions.Singleline);

		return petName_Word;
	}

	/// <summary>
	/// 匹配密码
	/// </summary>
	/// <returns></returns>
	private static Regex GetPassWordRegex()
	{
		if (passWord_Word == null)
			passWord_Word = new Regex(PASSWORD, RegexOptions.IgnoreCase | RegexOptions.Singleline);

		return passWord_Word;
	}

	private static bool HasBlockWords(string raw,bool IsReplaceSpecialWords=false)
	{
        //抹掉特殊字符
        //忽略进行非法词语匹配
		var raw_check = IsReplaceSpecialWords ? DestorySpecialWords(raw, HAVESPACE_SPECIALSTR) : raw;
		// With the flag set, whitespace and the listed punctuation are removed before matching, so
		// "b a d" would be checked as "bad".
		return GetRegex().Match(raw_check).Success || GetRegex2().Match(raw_check).Success;  //!<---过滤
	}

    /// <summary>
    /// 宠物名和公会名的方法
    /// </summary>
    /// <returns></returns>
	public static bool HasPetNameBlockWords(string raw)
	{
        // Text that fits CHAR_NUM reports whether a blocked word matches. Anything else, including
        // empty text or text with spaces or punctuation, returns true and so counts as blocked.
        return GetPetNameRegex().Match(raw).Success ? GetRegex().Match(raw).Success || GetRegex2().Match(raw).Success : true;
    }

	public static bool IsPassWord(string raw)
	{
		return GetPassWordRegex().Match(raw).Success;
	}

	public static string DestorySpecialWords(string raw,string compareStr)
	{
		// Each matched character is removed everywhere with an escaped Replace. Later matches
		// still walk the original string, so the result has every character of the class removed.
		Regex specialWordsRag = new Regex(compareStr);
		var result_target = raw;

		//1.  抹掉特殊字符 ，抹掉匹配
		var match = specialWordsRag.Match(result_target);

		while (match.Success)
		{
			result_target = Regex.Replace(result_target, Regex.Escape(match.Value), string.Empty);
			match = match.NextMatch();
		};

		return result_target;


	}

	private static string WordsFilter(string raw)
	{
		// 过滤 得到过滤后的结果
		var first = GetRegex().Replace(raw, "***");
        // Applied in order, so the second list sees the "***" already inserted by the first.
        var secode = GetRegex2().Replace(first, "***");
		return secode;
	}

	/// <summary>
	///  输入字符串进行匹配和过滤 如果未匹配上 则输出原字符串
	/// </summary>
	/// <returns>The to filter words.</returns>
	public static string ConvertToFilterWords(string raw,bool IsReplaceSpecialWords = false)
	{
		// With the flag set, the result is English letters removed and, if a blocked word is
		// found, special characters removed and masked; if none is found, the untouched original is returned.
		var raw_changed=IsReplaceSpecialWords?DestorySpecialWords(raw,ENGLISHCHAR):raw;
		var result = string.Empty;

		// With the flag, HasBlockWords strips the special characters again from the
		// letter-stripped text before matching.
		if (HasBlockWords(raw_changed, IsReplaceSpecialWords))
		{
			// Masking works on the stripped text, so a filtered result also loses the removed
			// characters. Text with no match returns raw unchanged.
			result = WordsFilter(IsReplaceSpecialWords ? DestorySpecialWords(raw_changed, HAVESPACE_SPECIALSTR) : raw_changed);		
		}
        else
            result = raw;
		return result;
	}
}
