/*
 * Computes the sun's position and its sunrise and sunset times for one place and moment, all
 * inside the constructor. The constructor turns the DateTime into a Julian date and centuries. It
 * then derives orbit and obliquity terms, declination, a time correction, true solar time and hour
 * angle in a fixed order, since each step reads properties set by earlier ones. Results stay in
 * public properties: zenith, elevation with and without refraction, azimuth, and solar noon,
 * sunrise and sunset as day fractions and strings. DEGREES and DegreeToRadian do every unit
 * conversion, because Math's trigonometric calls work in radians.
 */
using System;

public class SunAzimuth
{
	public	double latitude
	{
		get;
		set;
	}

	/// <summary>
	/// Degrees; each degree moves true solar time by 4 minutes.
	/// </summary>
	public	double longitude
	{
		get;
		set;
	}

	/// <summary>
	/// Whole hours, applied as 60 minutes each.
	/// </summary>
	public	int timezone
	{
		get;
		set;
	}

	public DateTime datetimeA {
		get;
		set;	
	}

	public string sunriseDT {
		get;
		set;	
	}
	public string sunsetDT {
		get;
		set;	
	}

	public double sunegofctr {
		get;
		set;	
	}
	public double suntruelongdeg {
		get;
		set;	
	}

	public double minsaftermidnight {
		get;
		set;	
	}
	public double SolarZenithangle{
		get;
		set;	
	}
	public double SolarElevangle{
		get;
		set;	
	}

	public double SolarAzimuthangle{
		get;
		set;	
	}
	public double SolarElevanglecorrectedrefract{
		get;
	set;	
	}

	public double sunapplongdeg{
		get;
		set;	
	}
	public double SunDeclin{
		get;
		set;	
	}
	public double hourangle{
		get;
		set;	
	}

	public double truesolartime{
		get;
		set;	
	}
	public double solarnoon{
		get;
		set;	
	}
	public double sunrise{
		get;
		set;	
	}
	
	public double sunset{
		get;
		set;	
	}
	public double timeA{
		get;
		set;	
	}
	public double egofminstimeA{
		get;
		set;	
	}

	public double geomeanlongsun{
		get;
		set;	
	}
	public double geomeanamonsun{
		get;
		set;	
	}
	public double eccentearthorbit{
		get;
		set;	
	}
	public double julianday{
		get;
		set;	
	}
	public double juliancent{
		get;
		set;	
	}
	public double variationY{
		get;
		set;	
	}
	public double obliquecorr{
		get;
		set;	
	}
	public double meanobliqueecliptic{
		get;
		set;	
	}
	public double HAsunrise{
		get;
		set;	
	}
	public double atmosrefract{
		get;
				set;	
	}
	/// <summary>
	/// Every result is computed here once; setting a property later does not recompute the others.
	/// </summary>
	public SunAzimuth(double latit, double longit, int timez, DateTime reqdate)
	{
		latitude = latit;
		longitude = longit;
		timezone = timez;
		datetimeA = reqdate;
		// Local clock time as minutes after midnight, seconds as a fraction: 13:45:30 gives 780 +
		// 45 + 0.5 = 825.5.
		var timeA1 = (this.datetimeA.Hour*60);
		var timeB = this.datetimeA.Minute; 
		var scndsnMins = this.datetimeA.Second/60.0;
		var timeB1 = timeB+scndsnMins; 
		minsaftermidnight= timeB1+timeA1;
		this.julianday = ToJulianDate(datetimeA);

		// Julian centuries from Julian date 2451545: that date gives 0, and 36525 days later gives
		// 1.
		this.juliancent = (this.julianday  - 2451545)/36525;		
		
		// Degrees built from arcminutes and arcseconds, each divided by 60.
		this.meanobliqueecliptic =  23+(26+(21.448-juliancent*(46.815+juliancent*(0.00059-juliancent*0.001813)))/60)/60;
		
		// In C#, * and % share precedence and bind left to right, so only the juliancent product
		// is reduced modulo 360 before 280.46646 is added.
		this.geomeanlongsun = 280.46646+this.juliancent*(36000.76983+this.juliancent * 0.0003032) %360;
		
		this.geomeanamonsun = 357.52911+this.juliancent*(35999.05029 - 0.0001537*this.juliancent);			
		
		// Three sine terms of 1, 2 and 3 times geomeanamonsun, with weights that drift with
		// juliancent; the sum in degrees is added to geomeanlongsun next.
		sunegofctr = System.Math.Sin(DegreeToRadian(geomeanamonsun))
			*(1.914602-this.juliancent*(0.004817+0.000014*this.juliancent))
			+ System.Math.Sin(DegreeToRadian(2*geomeanamonsun))
				*(0.019993-0.000101*this.juliancent)
			+ System.Math.Sin(DegreeToRadian(3*geomeanamonsun))*0.000289;

		
		this.suntruelongdeg = geomeanlongsun + this.sunegofctr;
		
		sunapplongdeg = suntruelongdeg - 0.00569 - 0.00478*System.Math.Sin(DegreeToRadian(125.04-1934.136 * juliancent));
		
		obliquecorr = meanobliqueecliptic+0.00256* System.Math.Cos(DegreeToRadian(125.04 - 1934.136 * juliancent));
		// Asin returns radians in [-π/2, π/2], so SunDeclin stays between -90 and 90 degrees.
		SunDeclin = DEGREES(System.Math.Asin(System.Math.Sin(DegreeToRadian(obliquecorr))*System.Math.Sin(DegreeToRadian(sunapplongdeg))));
		
		// Square of the tangent of half of obliquecorr.
		variationY = System.Math.Tan(DegreeToRadian(obliquecorr/2))*System.Math.Tan(DegreeToRadian(obliquecorr/2));
		
		eccentearthorbit = (0.016708634-juliancent*(0.000042037+0.0000001267*juliancent)); //unitless			 
		
		obliquecorr = meanobliqueecliptic + 
			0.00256* System.Math.Cos(DegreeToRadian(125.04-1934.136*juliancent));
		// The bracketed sum is in radians; DEGREES turns it into degrees and the factor 4 turns
		// those into minutes.
		this.egofminstimeA = 4 * DEGREES(this.variationY * System.Math.Sin(2 * DegreeToRadian(geomeanlongsun)) - 2*this.eccentearthorbit*System.Math.Sin(DegreeToRadian(geomeanamonsun))  
			+ 4 * this.eccentearthorbit * this.variationY *System.Math.Sin(DegreeToRadian(this.geomeanamonsun))*System.Math.Cos(2*DegreeToRadian(geomeanlongsun)) 
			- 0.5*this.variationY*this.variationY*System.Math.Sin(4*DegreeToRadian(geomeanlongsun)) 
			- 1.25*this.eccentearthorbit*this.eccentearthorbit*System.Math.Sin(2*DegreeToRadian(this.geomeanamonsun)));
		
		// True solar time in minutes: 4 minutes per degree of longitude, minus 60 per time-zone
		// hour, the sum taken modulo one day.
		this.truesolartime =  (this.minsaftermidnight + this.egofminstimeA +4*this.longitude - 60*this.timezone)%1440;
		
		// HAsunrise is the hour angle, in degrees, at which the zenith angle reaches 90.833; when
		// C12 falls outside [-1, 1], Acos returns NaN, and sunrise, sunset and both strings carry
		// NaN.
		double B15 = System.Math.Cos(DegreeToRadian(90.833));
		
		double D8 = System.Math.Cos(DegreeToRadian(latitude))* 
			System.Math.Cos(DegreeToRadian(SunDeclin));
		
		double C13 =System.Math.Tan(DegreeToRadian(latitude)) *System.Math.Tan(DegreeToRadian(SunDeclin));
		double C12 = B15 / D8 - C13; 
		HAsunrise = DEGREES(System.Math.Acos(C12));
		// C# % keeps the dividend's sign, so truesolartime can be negative; both branches give 0
		// at true solar noon: 720 gives 180 - 180 = 0, and -60 gives -15 + 180 = 165.
		if ((this.truesolartime/4)<0)
		{
			hourangle = this.truesolartime/4+180;
		}
		else
		{
			hourangle = this.truesolartime/4-180;
		}
		
		// Solar noon as a day fraction: with longitude, timezone and egofminstimeA all 0, 720/1440
		// = 0.5.
		this.solarnoon = (720 - 4*this.longitude - this.egofminstimeA + 60 * this.timezone )/1440;
		// Four minutes per degree of HAsunrise: 90 degrees moves sunrise 360/1440 = 0.25 day
		// before noon.
		this.sunrise = this.solarnoon - this.HAsunrise*4/1440;
		this.sunset = this.solarnoon + this.HAsunrise*4/1440;
		// Whole hours and whole minutes, with no zero padding: a sunrise of 0.25 gives "6:0".
		this.sunriseDT= System.Math.Truncate(this.sunrise*24) + ":" + System.Math.Truncate(((this.sunrise*24)-System.Math.Floor(this.sunrise*24))*60);
		this.sunsetDT = System.Math.Truncate(this.sunset*24) + ":" + System.Math.Truncate(((this.sunset*24)-System.Math.Floor(this.sunset*24))*60);
		double R14 = System.Math.Sin(DegreeToRadian(latitude))*System.Math.Sin(DegreeToRadian(SunDeclin));
		double R15 = System.Math.Cos(DegreeToRadian(latitude))*System.Math.Cos(DegreeToRadian(SunDeclin));
		// Cosine of the zenith angle, built from latitude, declination and hour angle.
		double R16 = R14+R15*System.Math.Cos(DegreeToRadian(this.hourangle));
		
		this.SolarZenithangle = DEGREES(System.Math.Acos(R16));
		
		this.SolarElevangle = 90 - this.SolarZenithangle;			
		
		// Refraction in arcseconds, chosen by elevation band; the last branch covers elevations at
		// or below -0.575.
		if(this.SolarElevangle > 85)
		{this.atmosrefract = 0;

		}
		else if(this.SolarElevangle>5 && this.SolarElevangle<=85 )
		{ this.atmosrefract = 58.1/System.Math.Tan(DegreeToRadian(SolarElevangle))-0.07/System.Math.Pow(System.Math.Tan(DegreeToRadian(SolarElevangle)),3)+0.000086 /System.Math.Pow(System.Math.Tan(DegreeToRadian(SolarElevangle)),5); 
		}		
		else if(this.SolarElevangle>-0.575 && this.SolarElevangle<=5)
		{this.atmosrefract = 1735 + this.SolarElevangle*(-518.2+this.SolarElevangle*(103.4+this.SolarElevangle*(-12.79+this.SolarElevangle*0.711))); 
		}else
		{this.atmosrefract = -20.772/System.Math.Tan(DegreeToRadian(SolarElevangle)); }		
		
		// Dividing by 3600 turns arcseconds into degrees.
		this.SolarElevanglecorrectedrefract = this.SolarElevangle + this.atmosrefract/3600;
		
		// solar azimuth angle
		if(this.hourangle >0)
		{this.SolarAzimuthangle = DEGREES(System.Math.Acos(((System.Math.Sin(DegreeToRadian(latitude))*

			                                                     System.Math.Cos(DegreeToRadian(this.SolarZenithangle)))-System.Math.Sin(DegreeToRadian(SunDeclin)))/
		                                                     (System.Math.Cos(DegreeToRadian(latitude))*System.Math.Sin(DegreeToRadian(this.SolarZenithangle))))) + 180;
		}		else
		{
			// An hour angle at or below 0 falls here: an acos of 90 gives (540 - 90) % 360 = 90,
			// while the branch above turns the same 90 into 270.
			this.SolarAzimuthangle = (540 - DEGREES(System.Math.Acos(((System.Math.Sin(DegreeToRadian(latitude))*

				                                                         System.Math.Cos(DegreeToRadian(this.SolarZenithangle)))-System.Math.Sin(DegreeToRadian(this.SunDeclin)))/
			                                                       (System.Math.Cos(DegreeToRadian(latitude))*
			                                                        System.Math.Sin(DegreeToRadian(this.SolarZenithangle))))))%360;
			
		}
		
	}

	public double DEGREES(double rads) 
	{
		// Multiplies by 180/π.
		return rads * 57.29577951308232;
	}
	public double DegreeToRadian(double angle)
	{
		return System.Math.PI * angle / 180.0;
	}
	public double ToJulianDate(DateTime date)
	{
		// ToOADate counts days from the OLE Automation epoch; adding 2415018.5 turns that count
		// into a Julian date.
		return (date.ToOADate()+2415018.5);
	}
}
