/*
 * Defines payload structs that store each property boxed in one object array, with slot index
 * following declaration order. InitializeStruct first fills each slot with the type name of its
 * property. Setters go through getFieldList, which runs that initialization on first use, then
 * overwrite the name with the boxed value. Getters read the array directly, so a property must be
 * set, by the full constructor or its setter, before it is read.
 */
#region AUTO GENERATED CODE BY CSHARP
using UnityEngine;
using System.Runtime.CompilerServices;

public class StAirDrop : IRemoteStruct
{
	private object[] fieldList;
	/// <summary>
	/// Setting all three properties fills every slot, so every getter works afterwards.
	/// </summary>
	public StAirDrop(short posX,short posY,short isNew) {
		this.posX = posX;
		this.posY = posY;
		this.isNew = isNew;
		
	}
	/// <summary>
	/// Leaves fieldList null until a setter or getFieldList creates it.
	/// </summary>
	public StAirDrop() {
	}
	
	public void InitializeStruct()
	{
		// The type-name strings occupy the slots until real values replace them.
		fieldList = new object[3];
			fieldList[0] = "short";
			fieldList[1] = "short";
			fieldList[2] = "short";
	}
	
	public object[] getFieldList { 
		get { 
			if (fieldList == null) {
				InitializeStruct();
			}
			return fieldList; 
		}
	}

	public IRemoteStruct CreateListValueST(int propIdx)
	{
		// The switch has no cases, so this returns null for every index.
		switch (propIdx) {

		}
		return null;
	}

	public short posX{
		get {
			// Unboxes directly: reading before any set throws NullReferenceException if the array
			// is absent, or InvalidCastException if the slot still holds "short".
			return (short)fieldList[0];
		}
		set {
			// Using getFieldList rather than the field creates the array on the first assignment.
			getFieldList[0] = value;
		}
	}
	public short posY{
		get {
			return (short)fieldList[1];
		}
		set {
			getFieldList[1] = value;
		}
	}
	public short isNew{
		get {
			return (short)fieldList[2];
		}
		set {
			getFieldList[2] = value;
		}
	}
}

public class StBroadCast : IRemoteStruct
{
	private object[] fieldList;
	/// <summary>
	/// Assigns all six slots, so every getter works; the parameterless constructor leaves fieldList
	/// null.
	/// </summary>
	public StBroadCast(long mmId,long roleId,string nickName,string content,int tunnel,long time) {
		this.mmId = mmId;
		this.roleId = roleId;
		this.nickName = nickName;
		this.content = content;
		this.tunnel = tunnel;
		this.time = time;
		
	}
	public StBroadCast() {
	}
	
	public void InitializeStruct()
	{
		fieldList = new object[6];
			fieldList[0] = "long";
			fieldList[1] = "long";
			fieldList[2] = "string";
			fieldList[3] = "string";
			fieldList[4] = "int";
			fieldList[5] = "long";
	}
	
	public object[] getFieldList { 
		get { 
			if (fieldList == null) {
				InitializeStruct();
			}
			return fieldList; 
		}
	}

	public IRemoteStruct CreateListValueST(int propIdx)
	{
		switch (propIdx) {

		}
		return null;
	}

	public long mmId{
		get {
			return (long)fieldList[0];
		}
		set {
			getFieldList[0] = value;
		}
	}
	public long roleId{
		get {
			return (long)fieldList[1];
		}
		set {
			getFieldList[1] = value;
		}
	}
	public string nickName{
		get {
			return (string)fieldList[2];
		}
		set {
			getFieldList[2] = value;
		}
	}
	public string content{
		get {
			return (string)fieldList[3];
		}
		set {
			getFieldList[3] = value;
		}
	}
	public int tunnel{
		get {
			return (int)fieldList[4];
		}
		set {
			getFieldList[4] = value;
		}
	}
	public long time{
		get {
			return (long)fieldList[5];
		}
		set {
			getFieldList[5] = value;
		}
	}
}

public class StChat : IRemoteStruct
{
	private object[] fieldList;
	public StChat(long chatId,long sendMMId,long sendroleId,long receiveMMId,long receiveroleId,string content,int tunnel,long time) {
		this.chatId = chatId;
		this.sendMMId = sendMMId;
		this.sendroleId = sendroleId;
		this.receiveMMId = receiveMMId;
		this.receiveroleId = receiveroleId;
		this.content = content;
		this.tunnel = tunnel;
		this.time = time;
		
	}
	public StChat() {
	}
	
	public void InitializeStruct()
	{
		// Eight slots; index 5 holds the string content and index 6 the int tunnel.
		fieldList = new object[8];
			fieldList[0] = "long";
			fieldList[1] = "long";
			fieldList[2] = "long";
			fieldList[3] = "long";
			fieldList[4] = "long";
			fieldList[5] = "string";
			fieldList[6] = "int";
			fieldList[7] = "long";
	}
	
	public object[] getFieldList { 
		get { 
			if (fieldList == null) {
				InitializeStruct();
			}
			return fieldList; 
		}
	}

	public IRemoteStruct CreateListValueST(int propIdx)
	{
		switch (propIdx) {

		}
		return null;
	}

	public long chatId{
		get {
			return (long)fieldList[0];
		}
		set {
			getFieldList[0] = value;
		}
	}
	public long sendMMId{
		get {
			return (long)fieldList[1];
		}
		set {
			getFieldList[1] = value;
		}
	}
	public long sendroleId{
		get {
			return (long)fieldList[2];
		}
		set {
			getFieldList[2] = value;
		}
	}
	public long receiveMMId{
		get {
			return (long)fieldList[3];
		}
		set {
			getFieldList[3] = value;
		}
	}
	public long receiveroleId{
		get {
			return (long)fieldList[4];
		}
		set {
			getFieldList[4] = value;
		}
	}
	public string content{
		get {
			return (string)fieldList[5];
		}
		set {
			getFieldList[5] = value;
		}
	}
	public int tunnel{
		get {
			// Unboxes exactly as int; a value of another numeric type put in slot 6 through
			// getFieldList would make this cast throw.
			return (int)fieldList[6];
		}
		set {
			getFieldList[6] = value;
		}
	}
	public long time{
		get {
			return (long)fieldList[7];
		}
		set {
			getFieldList[7] = value;
		}
	}
}

#endregion // END AUTO GENERATED
