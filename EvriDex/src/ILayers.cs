/*
 * Declares the dispatch interface for an ordered collection of layers. Its members add, find,
 * reorder, remove and clear entries, and create new layers from selections, buffers or files. It
 * extends IEnumerable and maps GetEnumerator to the COM new-enum member, so a foreach over it
 * walks the COM collection. Layers come back either typed as ILayer or as untyped IDispatch
 * objects, which callers must cast before use.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace EvriDex
{
	[Guid("0BFF40A0-6405-11D6-B649-000021E6FC8E")]
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ILayers : IEnumerable
	{
		[DispId(1)]
		int Count
		{
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			set;
		}

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(2)]
		int Add([MarshalAs(UnmanagedType.Interface)] ILayer Layer);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(3)]
		int Find([MarshalAs(UnmanagedType.BStr)] string Name);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(4)]
		void Clear();

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(5)]
		bool Remove(int index);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(6)]
		bool Insert([MarshalAs(UnmanagedType.Interface)] ILayer Layer, int index);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(7)]
		bool MoveTo(int fromIndex, int toIndex);

		[DispId(8)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		bool MoveToBottom(int index);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(9)]
		bool MoveToTop(int index);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(10)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ILayer CreateHighlight([MarshalAs(UnmanagedType.Interface)] ILayer Layer, [MarshalAs(UnmanagedType.BStr)] string FieldName, [MarshalAs(UnmanagedType.BStr)] string Values);


		/// <summary>
		/// The indexer is renamed item, so its accessor is exposed as get_item. It is invoked
		/// through DispId 17 and returns the element as an IDispatch-backed object.
		/// </summary>
		[IndexerName("item")]
		[DispId(17)]
		object this[int index]
		{
			[return: MarshalAs(UnmanagedType.IDispatch)]
			[DispId(17)]
			[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
			get;
		}

		/// <summary>
		/// DispId 0 is the dispatch default member, so late-bound clients can index the collection
		/// without naming a member. It is hidden from type-library browsers and has the same
		/// signature as the indexer, but it is reached through a different DispId.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(0)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		[SpecialName]
		object get__Item(int index);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(11)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ILayer SelectByFilter([MarshalAs(UnmanagedType.Interface)] ILayer Layer, [MarshalAs(UnmanagedType.Interface)] IFilter Filter);

		[DispId(12)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ILayer CreateAcetateLayer();

		[DispId(13)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ILayer CreateBufferForFilter([MarshalAs(UnmanagedType.Interface)] IFilter Filter);

		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(14)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ILayer CreateBufferForLayer([MarshalAs(UnmanagedType.Interface)] ILayer Layer, double Distance, int MapUnits);

		[DispId(15)]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		ILayer SelectByLayer([MarshalAs(UnmanagedType.Interface)] ILayer TargetLayer, [MarshalAs(UnmanagedType.Interface)] ILayer SearchLayer);

		/// <summary>
		/// Unlike the other Create methods, this one returns an untyped IDispatch object rather
		/// than an ILayer, so the caller must cast the result.
		/// </summary>
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[DispId(16)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object CreateLayer([MarshalAs(UnmanagedType.BStr)] string Path, [MarshalAs(UnmanagedType.BStr)] string FileName);

		/// <summary>
		/// DispId -4 is the standard new-enum member. The custom marshaler wraps the returned
		/// IEnumVARIANT as an IEnumerator, and new hides IEnumerable.GetEnumerator so that foreach
		/// binds here. The Restricted flag keeps it out of scripting member lists.
		/// </summary>
		[DispId(-4)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[MethodImpl(MethodImplOptions.PreserveSig | MethodImplOptions.InternalCall)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		new IEnumerator GetEnumerator();
	}
}
