/*
 * Builds one solid from the numeric parameters, places it in the drawing, and tags it with the
 * input data. Each part is a loft between two closed outlines, after which the outlines are
 * deleted. Three groups of lofts are each combined by BoolDiff, and the three results are joined
 * by BoolUnion with a channel lofted along X. The merged handle is then rotated about Z, moved to
 * (x, y, z), given every input parameter as XData, and coloured from the "color" string.
 */
using Mrx.Plugin;

using System;
using System.Drawing;
using System.Collections.Generic;

using MainFormWithIterface;

using Point = Mrx.Plugin.Point;

namespace DrawMethod_SJY
{
	/// <summary>
	/// Registers one drawing routine with the host through IDrawMethod.
	/// </summary>
	public class DrawMethod_SJY : IDrawMethod
	{
		/// <summary>
		/// Returns the names the routine answers to, together with the action that draws the solid;
		/// the third action argument is never read.
		/// </summary>
		public (string[] names, Action<Dictionary<string, string>, Dictionary<string, double>, List<ulong>> action) DrawMethod()
		{
			// "SJY" is the only name this action is listed under.
			return (names:new[]{"SJY"},
			        action:(string_parameter,double_parameter,tempIds)=>
			        {
			        	// Dictionary indexers throw KeyNotFoundException if any listed key is
			        	// missing, so every key read here must be supplied.
			        	double h=double_parameter["h"];//埋深
			        	double H1=double_parameter["H1"];//顶板截面净高
			        	double H2=double_parameter["H2"];//底板截面净高
			        	double H3=double_parameter["H3"];//顶底板连接墙截面净高
			        	double L=double_parameter["L"];//直径长度
			        	double L1=double_parameter["L1"];//直径长度（偏角起始距离）
			        	double W=double_parameter["W"];//直径截面外宽
			        	double WW=double_parameter["WW"];//直径截面内宽
			        	
			        	// The angle arrives in degrees and is converted to radians for Math.Tan;
			        	// 90 degrees would give a near-infinite ha.
			        	double va=double_parameter["va"]*Math.PI/180;//偏角
			        	double d=0.15;//直径底板流线段尺寸
			        	double t=0.1;//直径侧板尺寸
			        	double c=0.6;//直径底板尺寸
			        	double e=0.3;//直径顶板侧边流线段尺寸
			        	// Example: with L=10, r=10+2*(0.1+0.6)=11.4, p=5.7 and y=11.3.
			        	double r=L+2*(t+c);//直径最小外长
			        	double p=r/2;//半长
			        	double y=r-t;//直径内部长度
			        	double f=4;//直径顶板侧边尺寸
			        	// The outer widths of the top slab, the side, the floor and the floor's side
			        	// band are offsets from W: +1.4, +1.2, +0.0 and +0.5.
			        	double o=W+1.4;//直径顶板外宽
			        	double u=W+1.2;//直径侧边外宽
			        	double x=W;//直径底板外宽
			        	double w=W+0.5;//直径底板侧边外宽
			        	double g=0.4;//顶板侧边流线段尺寸
			        	double k=0.5;//底板侧边流线段尺寸
			        	
			        	// Example: with h=2, L1=5 and va=10°, ha≈2+5*0.176=2.88; all Z levels
			        	// below are stacked on ha.
			        	double ha=h+L1*Math.Tan(va);
			        	double m=double_parameter["x"];
			        	double n=double_parameter["y"];
			        	double q=double_parameter["z"];
			        	// Unlike va, the rotation value is passed on later as given, with no
			        	// degree-to-radian conversion here.
			        	double s=double_parameter["北偏角"];
			        	#region  第一步：创建开顶板截面（开顶板侧边部分）
			        	// Top slab: a box spanning X from L1 to L1+r, Y ±o/2, and Z from ha to
			        	// ha+H1.
			        	Point[] pts1 = new Point[]{
			        		new Point(L1+r,-o*0.5,ha+H1),		new Point(L1,-o*0.5,ha+H1),		new Point(L1,o*0.5,ha+H1),		new Point(L1+r,o*0.5,ha+H1)
			        	};
			        	Point[] pts2=new Point[]{
			        		new Point(L1+r,-o*0.5,ha),			new Point(L1,-o*0.5,ha),		new Point(L1,o*0.5,ha),			new Point(L1+r,o*0.5,ha)
			        	};
			        	// Each outline is passed as a ref to its first point plus a count, so the
			        	// array must hold the corners in drawing order.
			        	ulong temp=CCreateObject.CreatePline(ref pts1[0], pts1.Length, true);//创建截面1
			        	ulong temp2=CCreateObject.CreatePline(ref pts2[0], pts2.Length, true);//创建截面2
			        	ulong[] temps={temp,temp2};
			        	ulong temp3=CCreateObject.LoftSolid(ref temps[0], temps.Length);	//创建截面放样实体
			        	// The two outlines are only inputs to the loft and are deleted once the
			        	// solid exists.
			        	CCreateObject.ObjectDelete(temp);
			        	CCreateObject.ObjectDelete(temp2);
			        	#endregion

			        	#region  第二步：开顶板截面（开顶板加大孔）
			        	// A 0.5 by 0.5 square centred at X=L1+p, Y=0 through the full slab height,
			        	// listed second so it is set against the slab.
			        	Point[] pts3 = new Point[]{
			        		new Point(L1+p-0.25,-0.25,ha+H1),		new Point(L1+p+0.25,-0.25,ha+H1),		new Point(L1+p+0.25,0.25,ha+H1),		new Point(L1+p-0.25,0.25,ha+H1)
			        	};
			        	Point[] pts4=new Point[]{
			        		new Point(L1+p-0.25,-0.25,ha),			new Point(L1+p+0.25,-0.25,ha),		new Point(L1+p+0.25,0.25,ha),			new Point(L1+p-0.25,0.25,ha)
			        	};
			        	ulong temp6=CCreateObject.CreatePline(ref pts3[0], pts3.Length, true);//创建截面1
			        	ulong temp7=CCreateObject.CreatePline(ref pts4[0], pts4.Length, true);//创建截面2
			        	ulong[] temps1={temp6,temp7};
			        	ulong temp8=CCreateObject.LoftSolid(ref temps1[0], temps1.Length);	//创建截面放样实体
			        	CCreateObject.ObjectDelete(temp6);
			        	CCreateObject.ObjectDelete(temp7);
			        	
			        	ulong[] Diff1={temp3,temp8};
			        	// Diff2 is the top slab combined with the square through BoolDiff; only
			        	// Diff2 is kept for the union.
			        	ulong Diff2=CCreateObject.BoolDiff(ref Diff1[0],Diff1.Length);
			        	#endregion
			        	#region 第三步：开侧板截面（开侧板大孔）
			        	// Side band: X from L1+t to L1+y, Y ±u/2, Z from ha+H1 to ha+H1+H2.
			        	Point[] pts5 = new Point[]{
			        		new Point(L1+y,-u*0.5,ha+H1+H2),		new Point(L1+t,-u*0.5,ha+H1+H2),		new Point(L1+t,u*0.5,ha+H1+H2),		new Point(L1+y,u*0.5,ha+H1+H2)
			        	};
			        	Point[] pts6=new Point[]{
			        		new Point(L1+y,-u*0.5,ha+H1),			new Point(L1+t,-u*0.5,ha+H1),		new Point(L1+t,u*0.5,ha+H1),			new Point(L1+y,u*0.5,ha+H1)
			        	};
			        	
			        	ulong temp11=CCreateObject.CreatePline(ref pts5[0], pts5.Length, true);//创建截面1
			        	ulong temp12=CCreateObject.CreatePline(ref pts6[0], pts6.Length, true);//创建截面2
			        	ulong[] temps2={temp11,temp12};
			        	ulong temp13=CCreateObject.LoftSolid(ref temps2[0], temps2.Length);	//创建截面放样实体
			        	CCreateObject.ObjectDelete(temp11);
			        	CCreateObject.ObjectDelete(temp12);
			        	//截面形状结束
			        	Point[] pts7 = new Point[]{
			        		new Point(L1+r-t-c,-x*0.5,ha+H1+H2),			new Point(L1+t+c,-x*0.5,ha+H1+H2),		new Point(L1+t+c,x*0.5,ha+H1+H2),			new Point(L1+r-t-c,x*0.5,ha+H1+H2)
			        	};
			        	// Inner opening from L1+t+c to L1+r-t-c, whose length is r-2(t+c)=L (10 in
			        	// the example), Y ±W/2 since x equals W.
			        	Point[] pts8=new Point[]{
			        		new Point(L1+r-t-c,-x*0.5,ha+H1),			new Point(L1+t+c,-x*0.5,ha+H1),		new Point(L1+t+c,x*0.5,ha+H1),			new Point(L1+r-t-c,x*0.5,ha+H1)
			        	};
			        	
			        	ulong temp14=CCreateObject.CreatePline(ref pts7[0], pts7.Length, true);//创建截面1
			        	ulong temp15=CCreateObject.CreatePline(ref pts8[0], pts8.Length, true);//创建截面2
			        	ulong[] temps3={temp14,temp15};
			        	ulong temp16=CCreateObject.LoftSolid(ref temps3[0], temps3.Length);	//创建截面放样实体
			        	CCreateObject.ObjectDelete(temp14);
			        	CCreateObject.ObjectDelete(temp15);
			        	
			        	ulong[] Diff3={temp13,temp16};
			        	ulong Diff4=CCreateObject.BoolDiff(ref Diff3[0],Diff3.Length);
			        	
			        	
			        	//底部断面
			        	Point[] pts9 = new Point[]{
			        		new Point(L1+y,-u*0.5,ha+H1+H2+H3),		new Point(L1+t,-u*0.5,ha+H1+H2+H3),		new Point(L1+t,u*0.5,ha+H1+H2+H3),		new Point(L1+y,u*0.5,ha+H1+H2+H3)
			        	};
			        	// Bottom band repeats the side band's footprint one level lower, from
			        	// ha+H1+H2 to ha+H1+H2+H3.
			        	Point[] pts10=new Point[]{
			        		new Point(L1+y,-u*0.5,ha+H1+H2),		new Point(L1+t,-u*0.5,ha+H1+H2),		new Point(L1+t,u*0.5,ha+H1+H2),			new Point(L1+y,u*0.5,ha+H1+H2)
			        	};
			        	
			        	ulong temp17=CCreateObject.CreatePline(ref pts9[0], pts9.Length, true);//创建截面1
			        	ulong temp18=CCreateObject.CreatePline(ref pts10[0], pts10.Length, true);//创建截面2
			        	ulong[] temps4={temp17,temp18};
			        	ulong temp19=CCreateObject.LoftSolid(ref temps4[0], temps4.Length);	//创建截面放样实体
			        	CCreateObject.ObjectDelete(temp17);
			        	CCreateObject.ObjectDelete(temp18);
			        	//截面形状结束
			        	Point[] pts11 = new Point[]{
			        		new Point(L1+r-t-c,-x*0.5,ha+H1+H2+H3-d),		new Point(L1+t+c,-x*0.5,ha+H1+H2+H3-d),		new Point(L1+t+c,x*0.5,ha+H1+H2+H3-d),		new Point(L1+r-t-c,x*0.5,ha+H1+H2+H3-d)
			        	};
			        	// Inner opening of the bottom band stops d=0.15 short of its far face,
			        	// leaving room for the wider recess below.
			        	Point[] pts12=new Point[]{
			        		new Point(L1+r-t-c,-x*0.5,ha+H1+H2),		new Point(L1+t+c,-x*0.5,ha+H1+H2),		new Point(L1+t+c,x*0.5,ha+H1+H2),		new Point(L1+r-t-c,x*0.5,ha+H1+H2)
			        	};
			        	
			        	ulong temp20=CCreateObject.CreatePline(ref pts11[0], pts11.Length, true);//创建截面1
			        	ulong temp21=CCreateObject.CreatePline(ref pts12[0], pts12.Length, true);//创建截面2
			        	ulong[] temps5={temp20,temp21};
			        	ulong temp22=CCreateObject.LoftSolid(ref temps5[0], temps5.Length);	//创建截面放样实体
			        	CCreateObject.ObjectDelete(temp20);
			        	CCreateObject.ObjectDelete(temp21);
			        	//底部截面大孔
			        	Point[] pts13 = new Point[]{
			        		new Point(L1+r-t-e,-w*0.5,ha+H1+H2+H3),		new Point(L1+t+e,-w*0.5,ha+H1+H2+H3),		new Point(L1+t+e,w*0.5,ha+H1+H2+H3),	new Point(L1+r-t-e,w*0.5,ha+H1+H2+H3)
			        	};
			        	// Recess over the last d of height: X from L1+t+e to L1+r-t-e, Y ±w/2;
			        	// with W=3 that is ±1.75.
			        	Point[] pts14=new Point[]{
			        		new Point(L1+r-t-e,-w*0.5,ha+H1+H2+H3-d),		new Point(L1+t+e,-w*0.5,ha+H1+H2+H3-d),		new Point(L1+t+e,w*0.5,ha+H1+H2+H3-d),	new Point(L1+r-t-e,w*0.5,ha+H1+H2+H3-d)
			        	};
			        	
			        	ulong temp23=CCreateObject.CreatePline(ref pts13[0], pts13.Length, true);//创建截面1
			        	ulong temp24=CCreateObject.CreatePline(ref pts14[0], pts14.Length, true);//创建截面2
			        	ulong[] temps6={temp23,temp24};
			        	ulong temp25=CCreateObject.LoftSolid(ref temps6[0], temps6.Length);	//创建截面放样实体
			        	CCreateObject.ObjectDelete(temp23);
			        	CCreateObject.ObjectDelete(temp24);
			        	
			        	// The bottom band is listed first, and both openings are passed with it in
			        	// a single BoolDiff call.
			        	ulong[] Diff5={temp19,temp22,temp25};
			        	ulong Diff6=CCreateObject.BoolDiff(ref Diff5[0],Diff5.Length);
			        	
			        	//底板截面大孔
			        	Point[] pts15 = new Point[]{
			        		new Point(L1+y,-WW*0.5-g,ha+H1+H2+H3),		new Point(L1+y,-WW*0.5-k,ha+H1+H2-0.3),		new Point(L1+y,WW*0.5+k,ha+H1+H2-0.3),	new Point(L1+y,WW*0.5+g,ha+H1+H2+H3),
			        		new Point(L1+y,WW*0.5,ha+H1+H2+H3),			new Point(L1+y,WW*0.5,ha+H1+H2),				new Point(L1+y,-WW*0.5,ha+H1+H2),		new Point(L1+y,-WW*0.5,ha+H1+H2+H3)
			        	};
			        	// Eight-point channel profile in the plane X=L1+y, copied to X=L1+y+f so
			        	// the loft runs 4 along X from the body's far end; outer walls taper from
			        	// ±(WW/2+g) to ±(WW/2+k) 0.3 beyond ha+H1+H2, with an inner slot ±WW/2
			        	// down to ha+H1+H2.
			        	Point[] pts16=new Point[]{
			        		new Point(L1+y+f,-WW*0.5-g,ha+H1+H2+H3),		new Point(L1+y+f,-WW*0.5-k,ha+H1+H2-0.3),		new Point(L1+y+f,WW*0.5+k,ha+H1+H2-0.3),	new Point(L1+y+f,WW*0.5+g,ha+H1+H2+H3),
			        		new Point(L1+y+f,WW*0.5,ha+H1+H2+H3),		new Point(L1+y+f,WW*0.5,ha+H1+H2),				new Point(L1+y+f,-WW*0.5,ha+H1+H2),		new Point(L1+y+f,-WW*0.5,ha+H1+H2+H3)
			        	};
			        	
			        	ulong temp26=CCreateObject.CreatePline(ref pts15[0], pts15.Length, true);//创建截面1
			        	ulong temp27=CCreateObject.CreatePline(ref pts16[0], pts16.Length, true);//创建截面2
			        	ulong[] temps7={temp26,temp27};
			        	ulong temp28=CCreateObject.LoftSolid(ref temps7[0], temps7.Length);	//创建截面放样实体
			        	CCreateObject.ObjectDelete(temp26);
			        	CCreateObject.ObjectDelete(temp27);
			        	#endregion
			        	#region 第四步：布尔求并集
			        	ulong[] Union1={Diff2,Diff4,Diff6,temp28};
			        	// Union2 is the only handle the later steps touch: it is turned about Z
			        	// while still at its built coordinates, then moved by (m, n, q) from the
			        	// origin.
			        	ulong Union2=CCreateObject.BoolUnion(ref Union1[0],Union1.Length);
			        	#endregion
			        	#region 第五步：旋转和移动实体
			        	//旋转实体
			        	CCreateObject.ObjectTransform_Z(Union2,s);
			        	//移动实体
			        	CCreateObject.ObjectMove(Union2, new Point(0, 0, 0), new Point(m, n, q));
			        	#endregion
			        	#region 第六步：添加扩展数据
			        	//添加扩展数据
			        	foreach(KeyValuePair<string, string> item0 in string_parameter)
			        	{
			        		// String parameters are attached first, each key with its own value.
			        		Tools.AddXData(Union2, item0.Key, item0.Value);
			        	}
			        	foreach(var item1 in double_parameter)
			        	{
			        		// Numeric parameters follow as text from ToString, including x, y, z
			        		// and the angle values.
			        		Tools.AddXData(Union2,item1.Key, item1.Value.ToString());
			        	}
			        	#endregion
			        	#region 第七步：添加图形颜色信息
			        	//添加图形颜色信息
			        	Color color=(Color)new System.Web.UI.WebControls.WebColorConverter().ConvertFromString(string_parameter["color"]);
			        	// The colour comes from WebColorConverter, which accepts names or hex
			        	// forms; a missing "color" key throws before any colour is set.
			        	Tools.SetObjectColor(Union2, color.R, color.G, color.B);
			        	#endregion
			        }
			       );
		}
	}
}
