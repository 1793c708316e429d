/*
 * Keeps ordered lists of delegates taking zero to four arguments and calls them in the order they
 * were added. All five classes share one contract. Add and Remove ignore null. Set replaces every
 * entry with a single delegate, or leaves the list empty when given null. Clear empties the list,
 * and Execute passes the same arguments to each entry. The same delegate may be added more than
 * once and then runs once per copy, while Remove takes out only the first equal copy.
 */
using System;
using System.Collections.Generic;

namespace obneto.game.ls{
public class ActionList {
    /// <summary>
    /// Invocation list; it holds no nulls because every insertion, including the one in Set, goes
    /// through Add.
    /// </summary>
    private List<Action> _list;

    public ActionList() {
        _list = new List<Action>();
    }

    /// <summary>
    /// Capacity only presizes the backing list; it does not cap how many delegates can be added.
    /// </summary>
    public ActionList(int capacity) {
        _list = new List<Action>(capacity);
    }

    public void Add(Action action) {
        if (action != null)
            _list.Add(action);
    }

    /// <summary>
    /// Removal needs a delegate equal to a stored one, meaning the same target and method; an
    /// unmatched or null delegate leaves the list unchanged.
    /// </summary>
    public void Remove(Action action) {
        if (action != null)
            _list.Remove(action);
    }

    public void Set(Action action) {
        _list.Clear();
        Add(action);
    }

    public void Clear() {
        _list.Clear();
    }

    /// <summary>
    /// The count is read once before the loop, so delegates added by a running delegate are first
    /// called on the next Execute; an empty list does nothing.
    /// </summary>
    public void Execute() {
        for (int i = 0, imax = _list.Count; i < imax; i++) {
            _list[i].Invoke();
        }
    }
}

/// <summary>
/// Same contract as the parameterless list; Execute hands one argument to every delegate.
/// </summary>
public class ActionList<T> {
    private List<Action<T>> _list;

    public ActionList() {
        _list = new List<Action<T>>();
    }

    public ActionList(int capacity) {
        _list = new List<Action<T>>(capacity);
    }

    public void Add(Action<T> action) {
        if (action != null)
            _list.Add(action);
    }

    public void Remove(Action<T> action) {
        if (action != null)
            _list.Remove(action);
    }

    public void Set(Action<T> action) {
        _list.Clear();
        Add(action);
    }

    public void Clear() {
        _list.Clear();
    }

    public void Execute(T param) {
        for (int i = 0, imax = _list.Count; i < imax; i++) {
            _list[i].Invoke(param);
        }
    }
}

/// <summary>
/// Two-argument form with the same Add, Remove, Set and Clear rules.
/// </summary>
public class ActionList<T, T2> {
    private List<Action<T, T2>> _list;

    public ActionList() {
        _list = new List<Action<T, T2>>();
    }

    public ActionList(int capacity) {
        _list = new List<Action<T, T2>>(capacity);
    }

    public void Add(Action<T, T2> action) {
        if (action != null)
            _list.Add(action);
    }

    public void Remove(Action<T, T2> action) {
        if (action != null)
            _list.Remove(action);
    }

    public void Set(Action<T, T2> action) {
        _list.Clear();
        Add(action);
    }

    public void Clear() {
        _list.Clear();
    }

    public void Execute(T param, T2 param2) {
        for (int i = 0, imax = _list.Count; i < imax; i++) {
            _list[i].Invoke(param, param2);
        }
    }
}

/// <summary>
/// Three-argument form; Execute passes all three values unchanged to each delegate.
/// </summary>
public class ActionList<T, T2, T3> {
    private List<Action<T, T2, T3>> _list;

    public ActionList() {
        _list = new List<Action<T, T2, T3>>();
    }

    public ActionList(int capacity) {
        _list = new List<Action<T, T2, T3>>(capacity);
    }

    public void Add(Action<T, T2, T3> action) {
        if (action != null)
            _list.Add(action);
    }

    public void Remove(Action<T, T2, T3> action) {
        if (action != null)
            _list.Remove(action);
    }

    public void Set(Action<T, T2, T3> action) {
        _list.Clear();
        Add(action);
    }

    public void Clear() {
        _list.Clear();
    }

    public void Execute(T param, T2 param2, T3 param3) {
        for (int i = 0, imax = _list.Count; i < imax; i++) {
            _list[i].Invoke(param, param2, param3);
        }
    }
}

/// <summary>
/// Four-argument form, the largest arity offered here.
/// </summary>
public class ActionList<T, T2, T3, T4> {
    private List<Action<T, T2, T3, T4>> _list;

    public ActionList() {
        _list = new List<Action<T, T2, T3, T4>>();
    }

    public ActionList(int capacity) {
        _list = new List<Action<T, T2, T3, T4>>(capacity);
    }

    public void Add(Action<T, T2, T3, T4> action) {
        if (action != null)
            _list.Add(action);
    }

    public void Remove(Action<T, T2, T3, T4> action) {
        if (action != null)
            _list.Remove(action);
    }

    public void Set(Action<T, T2, T3, T4> action) {
        _list.Clear();
        Add(action);
    }

    public void Clear() {
        _list.Clear();
    }

    public void Execute(T param, T2 param2, T3 param3, T4 param4) {
        for (int i = 0, imax = _list.Count; i < imax; i++) {
            _list[i].Invoke(param, param2, param3, param4);
        }
    }
}
}
