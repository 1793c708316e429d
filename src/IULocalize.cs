/*
 * Treats the attached label's initial text as a lookup key and replaces it with the text
 * LanguageUtil returns for that key, on Start and on each DoRefreshLocalize call.
 */
using UnityEngine;
using obneto.game.tcp.pro;

[RequireComponent(typeof(UILabel))]
[AddComponentMenu("NGUI/IU/IULocalize")]
public class IULocalize : MonoBehaviour
{
	protected UILabel _label;
	/// <summary>
	/// Captured once from the label's text, so refreshes reuse the original key rather than the
	/// already localized text.
	/// </summary>
	protected string _key;
	protected bool _cache;

    
    void Start()
    {
        if (!_cache)
            Cache();
        if (!string.IsNullOrEmpty(_key))
		    DoLocalize();
    }

    private void Cache()
    {
        _label = GetComponent<UILabel>();
        if (_label)
            _key = _label.text;
        _cache = true;
    }

	protected virtual void DoLocalize()
	{
		_label.text = LanguageUtil.GetText(_key);
	}
	
	public virtual void DoRefreshLocalize()
	{
        if (!_cache)
            Cache();
		if(!string.IsNullOrEmpty(_key))
			DoLocalize();
	}
}
