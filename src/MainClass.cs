/*
 * Runs the game form, showing any escaping exception's message and stack trace, and lazily creates
 * one shared Random.
 */
using System;
using System.Windows.Forms;
using System.Windows;

namespace NTRILMA
{
	class MainClass
	{
		public static void Main(string[] args)
		{
			try {
				Application.Run(new f_TrilmaForm());
			}
			catch(Exception e) {
				MessageBox.Show(e.Message + "\n" + e.StackTrace);
			}
		}

		private static Random random;

		public static Random Random
		{
			get
			{
				// Created on first read, then reused.
				if(random == null) random = new Random();
				return random;
			}
		}

		private MainClass()
		{
		}
	}
}
