/*
 * Holds message classes whose fields live by position in one object array. InitializeStruct
 * creates that array and seeds each slot with a placeholder: a type-name string for numbers,
 * strings and primitive arrays, a new empty List<T> for lists of structures, or a new instance for
 * a single structure. getFieldList creates the array on first use, property setters write through
 * getFieldList, and property getters read the array directly, so a field must be stored before it
 * is read. The C2GS classes also implement IRemoteSender and report a fixed message number, and
 * CreateListValueST returns a new element object for slots that hold lists of structures.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// Carries one int, rankType, in slot 0 and reports message number 304 through msgId. The same
/// pattern of field array, lazy creation and slot-bound properties repeats in every class below.
/// </summary>
public class C2GSKillRankAsk : IRemoteSender, IRemoteStruct
{
	/// <summary>
	/// Positional store for every field of the message: slot i backs the property documented as i.
	/// It stays null until InitializeStruct runs, and afterwards each slot holds either its
	/// placeholder or the boxed value last set.
	/// </summary>
	object[] fieldList;
	//  消息编号

	private int _msgId = 304;


			/// <summary>
			/// Assigns through the rankType setter, which calls getFieldList, so the array exists
			/// once construction ends. Example: new C2GSKillRankAsk(3) first builds the one-slot
			/// array holding the placeholder "int", then replaces it with a boxed 3.
			/// </summary>
			public C2GSKillRankAsk(
				int rankType
			 )
			{
				this.rankType = rankType;
			}

			
			/// <summary>
			/// Leaves fieldList null; the first setter call or a read of getFieldList creates it,
			/// and rankType must not be read before one of those has happened.
			/// </summary>
			public C2GSKillRankAsk()
			{
				
			}
	/// <summary>
	/// Read-only: returns the number fixed in _msgId, 304 here, and nothing in the class changes
	/// it.
	/// </summary>
	public int msgId 
	{
		
		get {
		      return _msgId;
		}
	}
		/// <summary>
		/// Always allocates a fresh array, so calling it directly on an object that already holds
		/// values resets every slot to its placeholder. The array length must equal the number of
		/// slot-bound properties, one here.
		/// </summary>
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[1];

	                  //声明属性：List["int"]==》获取转换:ListArrInt
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListInt
	fieldList[0] = "int";

						
		}


	/// <summary>
	/// Creates the array only when it is still null, then hands back that same array object, not a
	/// copy, so a caller that writes into it changes what the properties return.
	/// </summary>
	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		// No slot here holds a list of structures, so the switch has no cases and every index, in
		// range or not, yields null.
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public int rankType
		{
			get{ 
				// Reads fieldList directly, bypassing the lazy creation in getFieldList, and
				// unboxes with (int), which only succeeds when slot 0 holds a boxed int such as
				// the one the setter stores.
				return (int)this.fieldList[0];
			}
			set{ 
				// Writes through getFieldList so that the first assignment on a parameterless
				// instance builds the array before slot 0 is replaced.
				this.getFieldList[0] = value;
			}
		}
}



/// <summary>
/// Message number 303 with no fields: its array has length zero, so getFieldList returns an empty
/// array and there are no properties to set.
/// </summary>
public class C2GSLevelRankAsk : IRemoteSender, IRemoteStruct
{
	object[] fieldList;
	//  消息编号

	private int _msgId = 303;

			
			public C2GSLevelRankAsk()
			{
				
			}
	public int msgId 
	{
		
		get {
		      return _msgId;
		}
	}
		/// <summary>
		/// Produces a zero-length array; repeated calls only swap one empty array for another.
		/// </summary>
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[0];


						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		// With no slots, no index can name a list, so the result is null for every input.
		switch( propIdx )
		{
		}



		return null;
	}

}



/// <summary>
/// Carries a long mmId in slot 0 and a string sId in slot 1, reporting message number 200.
/// </summary>
public class C2GSLoginAsk : IRemoteSender, IRemoteStruct
{
	object[] fieldList;
	//  消息编号

	private int _msgId = 200;


			/// <summary>
			/// Setters run in slot order. Example: new C2GSLoginAsk(7, "a") builds ["long",
			/// "string"] on the mmId assignment, giving [7L, "string"], and the sId assignment then
			/// makes it [7L, "a"].
			/// </summary>
			public C2GSLoginAsk(
				long mmId
				, string sId
			 )
			{
				this.mmId = mmId;
				this.sId = sId;
			}

			
			public C2GSLoginAsk()
			{
				
			}
	public int msgId 
	{
		
		get {
		      return _msgId;
		}
	}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[2];

	                  //声明属性：List["long"]==》获取转换:ListArrLong
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListLong
	fieldList[0] = "long";

						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListString
	fieldList[1] = "string";

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public long mmId
		{
			get{ 
				// Unboxing with (long) needs the exact boxed type; a boxed int written into slot 0
				// through getFieldList would not unbox here, so values should come through the
				// long-typed setter.
				return (long)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}

			/// <summary>
			/// 1==》Item
			/// </summary>


		public string sId
		{
			get{ 
				// A cast to string passes null through, so a null sId set earlier comes back as
				// null.
				return (string)this.fieldList[1];
			}
			set{ 
				this.getFieldList[1] = value;
			}
		}
}



/// <summary>
/// One int field, boxType, in slot 0; message number 804.
/// </summary>
public class C2GSMagicBoxRewardAsk : IRemoteSender, IRemoteStruct
{
	object[] fieldList;
	//  消息编号

	private int _msgId = 804;


			public C2GSMagicBoxRewardAsk(
				int boxType
			 )
			{
				// Goes through the property setter, which creates the array, so every slot holds a
				// real value when this constructor returns.
				this.boxType = boxType;
			}

			
			public C2GSMagicBoxRewardAsk()
			{
				
			}
	public int msgId 
	{
		
		get {
		      return _msgId;
		}
	}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[1];

	                  //声明属性：List["int"]==》获取转换:ListArrInt
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListInt
	fieldList[0] = "int";

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		// Slot 0 is a plain int, so no case applies and the result is null.
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public int boxType
		{
			get{ 
				return (int)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}
}



/// <summary>
/// Has no fields, and its _msgId has no initializer and is never assigned in this class, so msgId
/// returns the int default of 0.
/// </summary>
public class C2GSPingAsk : IRemoteSender, IRemoteStruct
{
	object[] fieldList;
	//  消息编号

	private int _msgId;

			
			public C2GSPingAsk()
			{
				
			}
	public int msgId 
	{
		
		get {
		      return _msgId;
		}
	}
		/// <summary>
		/// Stores a zero-length array, so getFieldList returns an empty array for this message.
		/// </summary>
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[0];


						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}

}



/// <summary>
/// Carries roomId as an int in slot 0 and roleId as a long in slot 1, message number 1001.
/// C2GSReconectAsk holds the same two names in the opposite slots, so code that fills slots by
/// index must not treat the two alike.
/// </summary>
public class C2GSPlayerEnterRoomAsk : IRemoteSender, IRemoteStruct
{
	object[] fieldList;
	//  消息编号

	private int _msgId = 1001;


			/// <summary>
			/// Parameter order matches slot order; the roomId assignment creates the array and both
			/// slots hold real values when the constructor returns.
			/// </summary>
			public C2GSPlayerEnterRoomAsk(
				int roomId
				, long roleId
			 )
			{
				this.roomId = roomId;
				this.roleId = roleId;
			}

			
			public C2GSPlayerEnterRoomAsk()
			{
				
			}
	public int msgId 
	{
		
		get {
		      return _msgId;
		}
	}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[2];

	                  //声明属性：List["int"]==》获取转换:ListArrInt
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListInt
	fieldList[0] = "int";

	                  //声明属性：List["long"]==》获取转换:ListArrLong
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListLong
	fieldList[1] = "long";

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public int roomId
		{
			get{ 
				// Expects a boxed int in slot 0, which only a prior roomId assignment or the value
				// constructor puts there.
				return (int)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}

			/// <summary>
			/// 1==》Item
			/// </summary>


		public long roleId
		{
			get{ 
				// Slot 1 must hold a boxed long; the long-typed setter stores exactly that.
				return (long)this.fieldList[1];
			}
			set{ 
				this.getFieldList[1] = value;
			}
		}
}



/// <summary>
/// Message number 6002 with no fields; only msgId tells it apart from the other field-less C2GS
/// classes.
/// </summary>
public class C2GSQuitApplyBattleAsk : IRemoteSender, IRemoteStruct
{
	object[] fieldList;
	//  消息编号

	private int _msgId = 6002;

			
			public C2GSQuitApplyBattleAsk()
			{
				
			}
	public int msgId 
	{
		
		get {
		      return _msgId;
		}
	}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[0];


						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}

}



/// <summary>
/// Message number 27 with no fields.
/// </summary>
public class C2GSQuitGameAsk : IRemoteSender, IRemoteStruct
{
	object[] fieldList;
	//  消息编号

	private int _msgId = 27;

			
			public C2GSQuitGameAsk()
			{
				
			}
	public int msgId 
	{
		
		get {
		      return _msgId;
		}
	}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[0];


						
		}


	/// <summary>
	/// The first call stores a zero-length array and later calls return that same array.
	/// </summary>
	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}

}



/// <summary>
/// Carries one list of longs, chatIdList, in slot 0; message number 607. The placeholder for this
/// slot is the string "Array.long", not an empty list.
/// </summary>
public class C2GSReceiveListAsk : IRemoteSender, IRemoteStruct
{
	object[] fieldList;
	//  消息编号

	private int _msgId = 607;


			public C2GSReceiveListAsk(
				List<long> chatIdList
			 )
			{
				// Stores the caller's list by reference, so later changes to that list show
				// through chatIdList and getFieldList.
				this.chatIdList = chatIdList;
			}

			
			public C2GSReceiveListAsk()
			{
				
			}
	public int msgId 
	{
		
		get {
		      return _msgId;
		}
	}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[1];

	                  //声明属性：List["Array.long"]==》获取转换:ListArrArrLong
	
						//为每个属性分配内存空间占位
						//声明属性：Array==》获取转换:ListArrLong;
	fieldList[0] = "Array.long";

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		// In these classes only slots whose elements are structures get a case; slot 0 holds
		// longs, so the result is null.
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Array
			/// </summary>


		public List<long> chatIdList
		{
			get{ 
				// Casts the stored object to List<long>, so slot 0 must have been set through the
				// setter or the value constructor.
				return (List<long>)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}
}



/// <summary>
/// Carries roleId as a long in slot 0 and roomId as an int in slot 1, message number 1008.
/// </summary>
public class C2GSReconectAsk : IRemoteSender, IRemoteStruct
{
	object[] fieldList;
	//  消息编号

	private int _msgId = 1008;


			public C2GSReconectAsk(
				long roleId
				, int roomId
			 )
			{
				// Whichever setter runs first creates the array; after both run the array is
				// [roleId, roomId], boxed as long and int.
				this.roleId = roleId;
				this.roomId = roomId;
			}

			
			public C2GSReconectAsk()
			{
				
			}
	public int msgId 
	{
		
		get {
		      return _msgId;
		}
	}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[2];

	                  //声明属性：List["long"]==》获取转换:ListArrLong
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListLong
	fieldList[0] = "long";

	                  //声明属性：List["int"]==》获取转换:ListArrInt
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListInt
	fieldList[1] = "int";

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public long roleId
		{
			get{ 
				return (long)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}

			/// <summary>
			/// 1==》Item
			/// </summary>


		public int roomId
		{
			get{ 
				// Unboxes slot 1 as int; here the order is long then int, the reverse of
				// C2GSPlayerEnterRoomAsk.
				return (int)this.fieldList[1];
			}
			set{ 
				this.getFieldList[1] = value;
			}
		}
}



/// <summary>
/// One long, roleId, in slot 0; message number 606.
/// </summary>
public class C2GSRemoveBlackListAsk : IRemoteSender, IRemoteStruct
{
	object[] fieldList;
	//  消息编号

	private int _msgId = 606;


			public C2GSRemoveBlackListAsk(
				long roleId
			 )
			{
				this.roleId = roleId;
			}

			
			public C2GSRemoveBlackListAsk()
			{
				
			}
	public int msgId 
	{
		
		get {
		      return _msgId;
		}
	}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[1];

	                  //声明属性：List["long"]==》获取转换:ListArrLong
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListLong
	fieldList[0] = "long";

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		// Slot 0 is a plain long, so null is returned for every index.
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public long roleId
		{
			get{ 
				return (long)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}
}



/// <summary>
/// Carries flowerNum as an int in slot 0 and roleID as a long in slot 1; message number 103.
/// </summary>
public class C2GSSendFlowerAsk : IRemoteSender, IRemoteStruct
{
	object[] fieldList;
	//  消息编号

	private int _msgId = 103;


			public C2GSSendFlowerAsk(
				int flowerNum
				, long roleID
			 )
			{
				// Example: new C2GSSendFlowerAsk(5, 42L) leaves fieldList as [5, 42L], an int box
				// followed by a long box.
				this.flowerNum = flowerNum;
				this.roleID = roleID;
			}

			
			public C2GSSendFlowerAsk()
			{
				
			}
	public int msgId 
	{
		
		get {
		      return _msgId;
		}
	}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[2];

	                  //声明属性：List["int"]==》获取转换:ListArrInt
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListInt
	fieldList[0] = "int";

	                  //声明属性：List["long"]==》获取转换:ListArrLong
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListLong
	fieldList[1] = "long";

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public int flowerNum
		{
			get{ 
				return (int)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}

			/// <summary>
			/// 1==》Item
			/// </summary>


		public long roleID
		{
			get{ 
				// Unboxes slot 1 as long; roleID here is spelled with a capital D, unlike roleId
				// in the other classes, so callers must use this spelling.
				return (long)this.fieldList[1];
			}
			set{ 
				this.getFieldList[1] = value;
			}
		}
}



/// <summary>
/// Carries mmId as a long in slot 0 and the string content in slot 1; message number 602.
/// </summary>
public class C2GSSendPrivateChatAsk : IRemoteSender, IRemoteStruct
{
	object[] fieldList;
	//  消息编号

	private int _msgId = 602;


			public C2GSSendPrivateChatAsk(
				long mmId
				, string content
			 )
			{
				this.mmId = mmId;
				this.content = content;
			}

			
			public C2GSSendPrivateChatAsk()
			{
				
			}
	public int msgId 
	{
		
		get {
		      return _msgId;
		}
	}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[2];

	                  //声明属性：List["long"]==》获取转换:ListArrLong
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListLong
	fieldList[0] = "long";

	                  //声明属性：List["string"]==》获取转换:ListArrString
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListString
	fieldList[1] = "string";

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public long mmId
		{
			get{ 
				return (long)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}

			/// <summary>
			/// 1==》Item
			/// </summary>


		public string content
		{
			get{ 
				// Returns the stored string as is; no length or null check is applied on either
				// side.
				return (string)this.fieldList[1];
			}
			set{ 
				this.getFieldList[1] = value;
			}
		}
}



/// <summary>
/// Two string fields, country in slot 0 and addr in slot 1; message number 100.
/// </summary>
public class C2GSSetAddrAsk : IRemoteSender, IRemoteStruct
{
	object[] fieldList;
	//  消息编号

	private int _msgId = 100;


			public C2GSSetAddrAsk(
				string country
				, string addr
			 )
			{
				// Both setters take strings, so both slots end up holding the given references,
				// null included.
				this.country = country;
				this.addr = addr;
			}

			
			public C2GSSetAddrAsk()
			{
				
			}
	public int msgId 
	{
		
		get {
		      return _msgId;
		}
	}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[2];

	                  //声明属性：List["string"]==》获取转换:ListArrString
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListString
	fieldList[0] = "string";

	                  //声明属性：List["string"]==》获取转换:ListArrString
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListString
	fieldList[1] = "string";

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public string country
		{
			get{ 
				return (string)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}

			/// <summary>
			/// 1==》Item
			/// </summary>


		public string addr
		{
			get{ 
				return (string)this.fieldList[1];
			}
			set{ 
				this.getFieldList[1] = value;
			}
		}
}



/// <summary>
/// One int, isRefuse, in slot 0; message number 609. The value is stored as given, with no range
/// check.
/// </summary>
public class C2GSSetFansChatAsk : IRemoteSender, IRemoteStruct
{
	object[] fieldList;
	//  消息编号

	private int _msgId = 609;


			public C2GSSetFansChatAsk(
				int isRefuse
			 )
			{
				// Creates the one-slot array through the setter and stores isRefuse in it.
				this.isRefuse = isRefuse;
			}

			
			public C2GSSetFansChatAsk()
			{
				
			}
	public int msgId 
	{
		
		get {
		      return _msgId;
		}
	}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[1];

	                  //声明属性：List["int"]==》获取转换:ListArrInt
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListInt
	fieldList[0] = "int";

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public int isRefuse
		{
			get{ 
				return (int)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}
}



/// <summary>
/// Message number 702 with no fields.
/// </summary>
public class C2GSSignInBoxListAsk : IRemoteSender, IRemoteStruct
{
	object[] fieldList;
	//  消息编号

	private int _msgId = 702;

			
			public C2GSSignInBoxListAsk()
			{
				
			}
	public int msgId 
	{
		
		get {
		      return _msgId;
		}
	}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[0];


						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}

}



/// <summary>
/// One int, day, in slot 0; message number 704. The value is stored as given, with no range check.
/// </summary>
public class C2GSSignInBoxRewardAsk : IRemoteSender, IRemoteStruct
{
	object[] fieldList;
	//  消息编号

	private int _msgId = 704;


			public C2GSSignInBoxRewardAsk(
				int day
			 )
			{
				// The setter call creates the array, so day can be read as soon as construction
				// ends.
				this.day = day;
			}

			
			public C2GSSignInBoxRewardAsk()
			{
				
			}
	public int msgId 
	{
		
		get {
		      return _msgId;
		}
	}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[1];

	                  //声明属性：List["int"]==》获取转换:ListArrInt
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListInt
	fieldList[0] = "int";

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public int day
		{
			get{ 
				return (int)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}
}



/// <summary>
/// Message number 701 with no fields.
/// </summary>
public class C2GSSignInListAsk : IRemoteSender, IRemoteStruct
{
	object[] fieldList;
	//  消息编号

	private int _msgId = 701;

			
			public C2GSSignInListAsk()
			{
				
			}
	public int msgId 
	{
		
		get {
		      return _msgId;
		}
	}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[0];


						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}

}



/// <summary>
/// Message number 703 with no fields.
/// </summary>
public class C2GSSignInRewardAsk : IRemoteSender, IRemoteStruct
{
	object[] fieldList;
	//  消息编号

	private int _msgId = 703;

			
			public C2GSSignInRewardAsk()
			{
				
			}
	public int msgId 
	{
		
		get {
		      return _msgId;
		}
	}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[0];


						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}

}



/// <summary>
/// One long, roleId, in slot 0; message number 1006. It follows the same pattern as the Ask classes
/// despite its name.
/// </summary>
public class C2GSWatchGame : IRemoteSender, IRemoteStruct
{
	object[] fieldList;
	//  消息编号

	private int _msgId = 1006;


			public C2GSWatchGame(
				long roleId
			 )
			{
				// Routes roleId through the setter, which creates the array and fills slot 0 with
				// a boxed long.
				this.roleId = roleId;
			}

			
			public C2GSWatchGame()
			{
				
			}
	public int msgId 
	{
		
		get {
		      return _msgId;
		}
	}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[1];

	                  //声明属性：List["long"]==》获取转换:ListArrLong
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListLong
	fieldList[0] = "long";

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public long roleId
		{
			get{ 
				return (long)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}
}



/// <summary>
/// Implements only IRemoteStruct, so unlike the C2GS classes it has no msgId; it also has no
/// fields, leaving an empty array.
/// </summary>
public class GS2CAddBlackListBack : IRemoteStruct
{
	object[] fieldList;
			
			/// <summary>
			/// GS2C classes start with fieldList null, just as the C2GS ones do.
			/// </summary>
			public GS2CAddBlackListBack()
			{
				
			}

		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[0];


						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}

}



/// <summary>
/// Holds a short, isNewWaring, in slot 0 and a List&lt;StAirDrop&gt; in slot 1. It is the first
/// class here where a placeholder is a real list and CreateListValueST has a case.
/// </summary>
public class GS2CAirDropUpdate : IRemoteStruct
{
	object[] fieldList;

			public GS2CAirDropUpdate(
				short isNewWaring
				, List<StAirDrop> airDropList
			 )
			{
				// Stores the caller's list itself, by reference, in slot 1.
				this.isNewWaring = isNewWaring;
				this.airDropList = airDropList;
			}

			
			public GS2CAirDropUpdate()
			{
				
			}
		/// <summary>
		/// Slot 0 gets the string placeholder "short", but slot 1 gets an actual empty
		/// List&lt;StAirDrop&gt;, so after lazy creation airDropList already returns an empty list
		/// while isNewWaring still needs a value.
		/// </summary>
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[2];

						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListShort
	fieldList[0] = "short";

	                  //声明属性：List["StAirDrop"]==》获取转换:ListArrStAirDrop
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListStAirDrop
	fieldList[1] = new List<StAirDrop>();

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{ 
			// The case label is the slot index of the list, 1, so a request for slot 1 gets a new
			// StAirDrop; slot 0 and any other index fall through to null.
			case 1:
				return new StAirDrop();

		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public short isNewWaring
		{
			get{ 
				// (short) unboxing needs a boxed short; a boxed int in slot 0 would not convert,
				// so values should come through the short-typed setter.
				return (short)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}

			/// <summary>
			/// 1==》Item
			/// </summary>


		public List<StAirDrop> airDropList
		{
			get{ 
				return (List<StAirDrop>)this.fieldList[1];
			}
			set{ 
				this.getFieldList[1] = value;
			}
		}
}



/// <summary>
/// One int, isSucc, in slot 0; no msgId, as for all GS2C classes.
/// </summary>
public class GS2CApplyBattleBack : IRemoteStruct
{
	object[] fieldList;

			public GS2CApplyBattleBack(
				int isSucc
			 )
			{
				// The setter builds the array before slot 0 is written.
				this.isSucc = isSucc;
			}

			
			public GS2CApplyBattleBack()
			{
				
			}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[1];

	                  //声明属性：List["int"]==》获取转换:ListArrInt
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListInt
	fieldList[0] = "int";

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public int isSucc
		{
			get{ 
				return (int)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}
}



/// <summary>
/// One short, currentPlayer, in slot 0, so it ranges from -32768 to 32767.
/// </summary>
public class GS2CBattleInfoUpdate : IRemoteStruct
{
	object[] fieldList;

			public GS2CBattleInfoUpdate(
				short currentPlayer
			 )
			{
				this.currentPlayer = currentPlayer;
			}

			
			public GS2CBattleInfoUpdate()
			{
				
			}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[1];

						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListShort
	fieldList[0] = "short";

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public short currentPlayer
		{
			get{ 
				// Unboxes slot 0 as short; it must have been stored as a short.
				return (short)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}
}



/// <summary>
/// Five slots: rank, killNum, exp and coin as shorts in slots 0 to 3, and killer as a string in
/// slot 4. Being shorts, the first four hold values from -32768 to 32767.
/// </summary>
public class GS2CBattleOverSum : IRemoteStruct
{
	object[] fieldList;

			public GS2CBattleOverSum(
				short rank
				, short killNum
				, short exp
				, short coin
				, string killer
			 )
			{
				// Assigns in slot order; the first assignment creates the five-slot array of
				// placeholders and each later one replaces the next slot.
				this.rank = rank;
				this.killNum = killNum;
				this.exp = exp;
				this.coin = coin;
				this.killer = killer;
			}

			
			public GS2CBattleOverSum()
			{
				
			}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[5];

						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListShort
	fieldList[0] = "short";

						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListShort
	fieldList[1] = "short";

						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListShort
	fieldList[2] = "short";

						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListShort
	fieldList[3] = "short";

						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListString
	fieldList[4] = "string";

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public short rank
		{
			get{ 
				return (short)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}

			/// <summary>
			/// 1==》Item
			/// </summary>


		public short killNum
		{
			get{ 
				return (short)this.fieldList[1];
			}
			set{ 
				this.getFieldList[1] = value;
			}
		}

			/// <summary>
			/// 2==》Item
			/// </summary>


		public short exp
		{
			get{ 
				return (short)this.fieldList[2];
			}
			set{ 
				this.getFieldList[2] = value;
			}
		}

			/// <summary>
			/// 3==》Item
			/// </summary>


		public short coin
		{
			get{ 
				return (short)this.fieldList[3];
			}
			set{ 
				this.getFieldList[3] = value;
			}
		}

			/// <summary>
			/// 4==》Item
			/// </summary>


		public string killer
		{
			get{ 
				// Slot 4 is the only string in this class; a cast to string returns null when null
				// was stored.
				return (string)this.fieldList[4];
			}
			set{ 
				this.getFieldList[4] = value;
			}
		}
}



/// <summary>
/// Three ints: onPlaneNum in slot 0, planeX in slot 1, planeY in slot 2.
/// </summary>
public class GS2CBattleStartToJump : IRemoteStruct
{
	object[] fieldList;

			public GS2CBattleStartToJump(
				int onPlaneNum
				, int planeX
				, int planeY
			 )
			{
				// Example: new GS2CBattleStartToJump(4, 100, 200) leaves fieldList as [4, 100,
				// 200].
				this.onPlaneNum = onPlaneNum;
				this.planeX = planeX;
				this.planeY = planeY;
			}

			
			public GS2CBattleStartToJump()
			{
				
			}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[3];

	                  //声明属性：List["int"]==》获取转换:ListArrInt
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListInt
	fieldList[0] = "int";

	                  //声明属性：List["int"]==》获取转换:ListArrInt
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListInt
	fieldList[1] = "int";

	                  //声明属性：List["int"]==》获取转换:ListArrInt
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListInt
	fieldList[2] = "int";

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public int onPlaneNum
		{
			get{ 
				return (int)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}

			/// <summary>
			/// 1==》Item
			/// </summary>


		public int planeX
		{
			get{ 
				return (int)this.fieldList[1];
			}
			set{ 
				this.getFieldList[1] = value;
			}
		}

			/// <summary>
			/// 2==》Item
			/// </summary>


		public int planeY
		{
			get{ 
				return (int)this.fieldList[2];
			}
			set{ 
				this.getFieldList[2] = value;
			}
		}
}



/// <summary>
/// No fields and no msgId; getFieldList returns an empty array.
/// </summary>
public class GS2CBuyRadioBack : IRemoteStruct
{
	object[] fieldList;
			
			public GS2CBuyRadioBack()
			{
				
			}

		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[0];


						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}

}



/// <summary>
/// Holds one StSkinInfo in slot 0. Its placeholder is a new StSkinInfo, so once the array exists
/// StSkinInfos returns that default object until a value is assigned.
/// </summary>
public class GS2CBuySkinBack : IRemoteStruct
{
	object[] fieldList;

			public GS2CBuySkinBack(
				StSkinInfo StSkinInfos
			 )
			{
				// Replaces the default StSkinInfo made by the lazy creation with the caller's
				// object.
				this.StSkinInfos = StSkinInfos;
			}

			
			public GS2CBuySkinBack()
			{
				
			}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[1];

	                  //声明属性：List["StSkinInfo"]==》获取转换:ListArrStSkinInfo
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListStSkinInfo
	fieldList[0] = new StSkinInfo();

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		// Slot 0 is a single structure, not a list, so no case applies and null is returned.
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public StSkinInfo StSkinInfos
		{
			get{ 
				return (StSkinInfo)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}
}



public class GS2CChangeNameBack : IRemoteStruct
{
	object[] fieldList;
			
			/// <summary>
			/// No fields; InitializeStruct yields an empty array.
			/// </summary>
			public GS2CChangeNameBack()
			{
				
			}

		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[0];


						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}

}



public class GS2CChangeNamePriceBack : IRemoteStruct
{
	object[] fieldList;

			public GS2CChangeNamePriceBack(
				int changNamePrice
			 )
			{
				// Stores changNamePrice as a boxed int in slot 0 through the setter.
				this.changNamePrice = changNamePrice;
			}

			
			public GS2CChangeNamePriceBack()
			{
				
			}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[1];

	                  //声明属性：List["int"]==》获取转换:ListArrInt
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListInt
	fieldList[0] = "int";

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public int changNamePrice
		{
			get{ 
				return (int)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}
}



public class GS2CChatBack : IRemoteStruct
{
	object[] fieldList;
			
			/// <summary>
			/// No fields and no msgId.
			/// </summary>
			public GS2CChatBack()
			{
				
			}

		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[0];


						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}

}



public class GS2CChatListBack : IRemoteStruct
{
	object[] fieldList;

			public GS2CChatListBack(
				List<StChat> chatList
			 )
			{
				// Replaces the empty list made during lazy creation with the caller's list.
				this.chatList = chatList;
			}

			
			public GS2CChatListBack()
			{
				
			}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[1];

	                  //声明属性：List["StChat"]==》获取转换:ListArrStChat
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListStChat
	fieldList[0] = new List<StChat>();

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{ 
			// Slot 0 is the list of StChat, so index 0 yields a new StChat; any other index gives
			// null.
			case 0:
				return new StChat();

		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public List<StChat> chatList
		{
			get{ 
				// After lazy creation alone this returns an empty list, since slot 0 is seeded
				// with one.
				return (List<StChat>)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}
}



public class GS2CChipListBack : IRemoteStruct
{
	object[] fieldList;

			public GS2CChipListBack(
				List<StItem> chips
			 )
			{
				// Stores the caller's List<StItem> by reference in slot 0.
				this.chips = chips;
			}

			
			public GS2CChipListBack()
			{
				
			}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[1];

	                  //声明属性：List["StItem"]==》获取转换:ListArrStItem
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListStItem
	fieldList[0] = new List<StItem>();

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{ 
			// Index 0 is the StItem list, so it gets a new StItem; other indexes give null.
			case 0:
				return new StItem();

		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public List<StItem> chips
		{
			get{ 
				return (List<StItem>)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}
}



public class GS2CComposeChipBack : IRemoteStruct
{
	object[] fieldList;

			public GS2CComposeChipBack(
				StSkinInfo SkinInfo
			 )
			{
				// Replaces the placeholder StSkinInfo with the caller's object.
				this.SkinInfo = SkinInfo;
			}

			
			public GS2CComposeChipBack()
			{
				
			}
		/// <summary>
		/// Seeds slot 0 with a new StSkinInfo rather than a string, since the field is a single
		/// structure.
		/// </summary>
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[1];

	                  //声明属性：List["StSkinInfo"]==》获取转换:ListArrStSkinInfo
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListStSkinInfo
	fieldList[0] = new StSkinInfo();

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public StSkinInfo SkinInfo
		{
			get{ 
				return (StSkinInfo)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}
}



public class GS2CDeleteMailBack : IRemoteStruct
{
	object[] fieldList;
			
			/// <summary>
			/// No fields; getFieldList returns an empty array.
			/// </summary>
			public GS2CDeleteMailBack()
			{
				
			}

		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[0];


						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}

}



public class GS2CEquipSkinBack : IRemoteStruct
{
	object[] fieldList;

			public GS2CEquipSkinBack(
				int SkinId
			 )
			{
				// Stores SkinId as a boxed int in slot 0.
				this.SkinId = SkinId;
			}

			
			public GS2CEquipSkinBack()
			{
				
			}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[1];

	                  //声明属性：List["int"]==》获取转换:ListArrInt
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListInt
	fieldList[0] = "int";

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{
		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public int SkinId
		{
			get{ 
				return (int)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}
}



public class GS2CFighterFrameUpdate : IRemoteStruct
{
	object[] fieldList;

			public GS2CFighterFrameUpdate(
				List<StFighterInfo> inFighters
				, List<short> outFighters
				, List<short> dieFighters
				, List<StRoomItem> inItems
				, List<short> outItems
			 )
			{
				// Assigns all five lists in slot order; each is stored by reference.
				this.inFighters = inFighters;
				this.outFighters = outFighters;
				this.dieFighters = dieFighters;
				this.inItems = inItems;
				this.outItems = outItems;
			}

			
			public GS2CFighterFrameUpdate()
			{
				
			}
		/// <summary>
		/// Only slots 0 and 3 start as real empty lists; slots 1, 2 and 4 start as the string
		/// "Array.short", so outFighters, dieFighters and outItems need values set before they are
		/// read.
		/// </summary>
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[5];

	                  //声明属性：List["StFighterInfo"]==》获取转换:ListArrStFighterInfo
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListStFighterInfo
	fieldList[0] = new List<StFighterInfo>();

	                  //声明属性：List["Array.short"]==》获取转换:ListArrArrShort
	
						//为每个属性分配内存空间占位
						//声明属性：Array==》获取转换:ListArrShort;
	fieldList[1] = "Array.short";

	                  //声明属性：List["Array.short"]==》获取转换:ListArrArrShort
	
						//为每个属性分配内存空间占位
						//声明属性：Array==》获取转换:ListArrShort;
	fieldList[2] = "Array.short";

	                  //声明属性：List["StRoomItem"]==》获取转换:ListArrStRoomItem
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListStRoomItem
	fieldList[3] = new List<StRoomItem>();

	                  //声明属性：List["Array.short"]==》获取转换:ListArrArrShort
	
						//为每个属性分配内存空间占位
						//声明属性：Array==》获取转换:ListArrShort;
	fieldList[4] = "Array.short";

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{ 
			// Cases match the two structure-list slots, 0 and 3; indexes 1, 2 and 4 hold shorts
			// and fall through to null, as does any out-of-range index.
			case 0:
				return new StFighterInfo();
			case 3:
				return new StRoomItem();

		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public List<StFighterInfo> inFighters
		{
			get{ 
				return (List<StFighterInfo>)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}

			/// <summary>
			/// 1==》Array
			/// </summary>


		public List<short> outFighters
		{
			get{ 
				// Casts slot 1 to List<short>, which needs a list stored through the setter or
				// constructor.
				return (List<short>)this.fieldList[1];
			}
			set{ 
				this.getFieldList[1] = value;
			}
		}

			/// <summary>
			/// 2==》Array
			/// </summary>


		public List<short> dieFighters
		{
			get{ 
				return (List<short>)this.fieldList[2];
			}
			set{ 
				this.getFieldList[2] = value;
			}
		}

			/// <summary>
			/// 3==》Item
			/// </summary>


		public List<StRoomItem> inItems
		{
			get{ 
				return (List<StRoomItem>)this.fieldList[3];
			}
			set{ 
				this.getFieldList[3] = value;
			}
		}

			/// <summary>
			/// 4==》Array
			/// </summary>


		public List<short> outItems
		{
			get{ 
				return (List<short>)this.fieldList[4];
			}
			set{ 
				this.getFieldList[4] = value;
			}
		}
}



public class GS2CGetAttachmentBack : IRemoteStruct
{
	object[] fieldList;

			public GS2CGetAttachmentBack(
				List<StItem> rewards
			 )
			{
				// Stores the caller's List<StItem> in slot 0; the element type is the same as in
				// GS2CChipListBack.
				this.rewards = rewards;
			}

			
			public GS2CGetAttachmentBack()
			{
				
			}
		public void InitializeStruct()
		{
			//初始化结构体对象属性列表

			this.fieldList = new object[1];

	                  //声明属性：List["StItem"]==》获取转换:ListArrStItem
	
						//为每个属性分配内存空间占位
						//声明属性：Item==》获取转换:ListStItem
	fieldList[0] = new List<StItem>();

						
		}


	public object[] getFieldList
	{
		get{
			if( this.fieldList == null )
				InitializeStruct();

			return this.fieldList;
		}
	}
	//获取结构体属性的类型化对象。
	public IRemoteStruct CreateListValueST( int propIdx )
	{
		switch( propIdx )
		{ 
			// Index 0 is the StItem list, so it gets a new StItem; others give null.
			case 0:
				return new StItem();

		}



		return null;
	}


			/// <summary>
			/// 0==》Item
			/// </summary>


		public List<StItem> rewards
		{
			get{ 
				// Returns the empty seeded list until rewards is assigned.
				return (List<StItem>)this.fieldList[0];
			}
			set{ 
				this.getFieldList[0] = value;
			}
		}
}
