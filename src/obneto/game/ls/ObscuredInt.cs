using UnityEngine;

namespace obneto.game.ls{
	//伪装的标准类型
	//Examples:
	// ObscuredInt score = 100; 	// 正常的初始化方式
	// score = score + 10;			// score 是被加密过的
	// score += secretDamage; 		// Damage 也被加密过
	// int normalInt;
	// normalInt = score; // 正常的输出方式
	// print( score );
	public struct ObscuredInt : System.IEquatable<ObscuredInt>, System.IFormattable {
		int fakeValue;
		/// <summary>
		/// default(ObscuredInt) has inited false. The first read then stores Encrypt(0), so an
		/// unassigned value reads as 0.
		/// </summary>
		bool inited;
		int hiddenValue;     // field for encrypted value

		// 1.赋值VALUE：hiddenValue=Encrypt(VALUE)
		private ObscuredInt (int value){
			hiddenValue = Encrypt (value);
			fakeValue = value;
			inited = true;
		}
		
		// 1.获取VALUE：InternalDecrypt()
		private int InternalDecrypt()
		{
			if(!inited)
			{
				// initializing (to avoid null references on state restore after domain reloading)
				hiddenValue = Encrypt (0);
				fakeValue = 0;

				inited = true;
			}

			return Decrypt(hiddenValue);
		}
	
		// Main encryption method. Uses LSSetting.cryptoKey to encrypt provided value.
		public static int Encrypt (int value)
		{
			// XOR with the same key undoes itself, so Decrypt(Encrypt(v)) == v for every int.
			// Changing cryptoKey while values are held makes them read back wrong.
			return value ^ LSSetting.cryptoKey;
		}

		// Main decryption method. Uses LSSetting.cryptoKey to decrypt provided value.
		public static int Decrypt(int value)
		{
			return value ^ LSSetting.cryptoKey;
		}

		#region operators
		
		// Simple conversion from clear value type to obscured type:

		// 1.赋值的加密 自动加密原值 自动执行
		// 覆盖这个类型转换这样你就可以将上面的语句写在另一个地方
		// var obs:ObscuredInt=ObscuredInt(INT)
		// var obs:ObscuredInt=INT 
		public static implicit operator ObscuredInt (int value)
		{
			return new ObscuredInt(value);
		}	

		// The opposite conversion:
	
		// 2.取值解密 自动解密 自动执行
		// 覆盖这个类型转换这样你就可以将上面的语句写在另一个地方
		// var res=obsScore.InternalDecrypt() 
		// var res=Int(obsScore)
		public static implicit operator int (ObscuredInt value)
		{
			return value.InternalDecrypt();
		}

		// +
		// 自动解密 自动执行
		// var res=obsInt++;
		public static ObscuredInt operator ++(ObscuredInt input)
		{
			// input is a by-value copy. The updated copy is returned and assigned back by the ++
			// expression.
			var decrypted = input.InternalDecrypt();
			decrypted++;

			input.hiddenValue = Encrypt(decrypted);
			input.fakeValue = decrypted;
			return input;
		}

		// -
		// 自动解密 自动执行
		// var res=obsInt--;
		public static ObscuredInt operator --(ObscuredInt input)
		{
			var decrypted = input.InternalDecrypt();
			decrypted--;

			input.hiddenValue = Encrypt(decrypted);
			input.fakeValue = decrypted;
			return input;
		}
		
		#endregion

		#region system overrides
		
		/// <summary>
		/// Equality and hashing use the decrypted number, so two values holding the same int are
		/// equal and hash alike.
		/// </summary>
		public override bool Equals(object obj)
		{
			if(!(obj is ObscuredInt))
				return false;

			// This is an unboxed copy, so the lazy init inside InternalDecrypt does not touch the
			// boxed original.
			ObscuredInt obscured = (ObscuredInt)obj;
			return InternalDecrypt() == obscured.InternalDecrypt();
		}
		
		public bool Equals(ObscuredInt obj)
		{
			return InternalDecrypt() == obj.InternalDecrypt();
		}
		
		public override int GetHashCode()
		{
			return InternalDecrypt().GetHashCode();
		}
		
		// 自动解密 自动执行
		// Debug.Log(obsInt)
		public override string ToString()
		{
			return InternalDecrypt().ToString();
		}
		
		public string ToString(string format)
		{
			return InternalDecrypt().ToString(format);
		}

		public string ToString(System.IFormatProvider provider)
		{
			return InternalDecrypt().ToString(provider);
		}
		
		public string ToString(string format, System.IFormatProvider provider)
		{
			return InternalDecrypt().ToString(format, provider);
		}
		#endregion
		}
}
