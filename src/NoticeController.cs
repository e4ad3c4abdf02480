using Newtonsoft.Json.Linq;
using UnityEngine;

/// <summary>
/// The server's notice, shown in the NoticeInfo dialog after login.
/// </summary>
public class NoticeController : MonoBehaviour
{
	public static NoticeController instance;

	public UILabel labTitle;
	public UILabel labContent;

	private JArray notices = new JArray();

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// The notices from the server, each {title, content}; the dialog shows the first.
	/// </summary>
	public void SetNotices(JArray notices)
	{
		this.notices = notices ?? new JArray();
		if (this.notices.Count > 0)
		{
			labTitle.text = (string)this.notices[0]["title"];
			labContent.text = (string)this.notices[0]["content"];
		}
	}

	public int GetNoticeCount()
	{
		return notices.Count;
	}
}
