/*
 * Enumerates four serializable easing modes: none, in, out and in-out.
 */
using System;
[Serializable]
public enum EaseType {
		None,
		In,
		Out,
		InOut
	}
