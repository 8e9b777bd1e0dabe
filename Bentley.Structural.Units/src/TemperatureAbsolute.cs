/*
 * Converts absolute temperatures between the unit in Unit and Celcius, Farenheit, Kelvin or
 * Rankine by handing each value to UnitConverter.ConvertAbsoluteTemperature. No factors are
 * cached, because absolute scales differ by an offset as well as a scale, so each call converts
 * afresh.
 */
using Bentley.Structural.UnitsApi1;

namespace Bentley.Structural.Units
{
    public class TemperatureAbsolute
    {
        public TemperatureAbsolute(TemperatureAbsoluteUnit unit)
        {
            Unit = unit;
        }

        public TemperatureAbsoluteUnit Unit { get; private set; }


        /// <summary>
        /// To methods take the argument as a value in Unit and return it in the named scale, and
        /// From methods go the other way. For example, with Unit Kelvin, ToCelcius(300.0) asks for
        /// the Celcius value of 300 K.
        /// </summary>
        public double ToCelcius(double baseTemp)
        {
            return UnitConverter.ConvertAbsoluteTemperature(baseTemp, Unit, TemperatureAbsoluteUnit.Celcius);
        }

        public double FromCelcius(double celciusTemp)
        {
            return UnitConverter.ConvertAbsoluteTemperature(celciusTemp,TemperatureAbsoluteUnit.Celcius, Unit);
        }

        public double ToFarenheit(double baseTemp)
        {
            return UnitConverter.ConvertAbsoluteTemperature(baseTemp, Unit, TemperatureAbsoluteUnit.Farenheit);
        }

        public double FromFarenheit(double farenheitTemp)
        {
            return UnitConverter.ConvertAbsoluteTemperature(farenheitTemp, TemperatureAbsoluteUnit.Farenheit, Unit);
        }

        public double ToKelvin(double baseTemp)
        {
            return UnitConverter.ConvertAbsoluteTemperature(baseTemp, Unit, TemperatureAbsoluteUnit.Kelvin);
        }

        public double FromKelvin(double kelvinTemp)
        {
            return UnitConverter.ConvertAbsoluteTemperature(kelvinTemp, TemperatureAbsoluteUnit.Kelvin, Unit);
        }

        public double ToRankine(double baseTemp)
        {
            return UnitConverter.ConvertAbsoluteTemperature(baseTemp, Unit, TemperatureAbsoluteUnit.Rankine);
        }

        public double FromRankine(double rankineTemp)
        {
            return UnitConverter.ConvertAbsoluteTemperature(rankineTemp, TemperatureAbsoluteUnit.Rankine, Unit);
        }
    }
}
